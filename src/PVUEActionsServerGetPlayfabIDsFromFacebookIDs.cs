/*
 * Looks up PlayFab IDs for a set of Facebook IDs through the PlayFab server API and returns the
 * pairs as an array of wrapper objects. OnEnter copies each element of the facebookIDs FsmArray
 * into a string list, sends it, and waits for a callback. On success each returned pair is wrapped
 * in a new ScriptableObject so it can sit in an object-typed FsmArray, the array replaces data's
 * values, and the action finishes. On failure the error code is stored and errorEvent is fired.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.")]
    public class PVUEActionsServerGetPlayfabIDsFromFacebookIDs : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray facebookIDs;

        // Response Properties
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Mapping of Facebook identifiers to PlayFab identifiers. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.FacebookPlayFabIdPair))]
        public FsmArray data;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // Request Conversions
            List<string> facebookIDsList = new List<string>();
            // Elements are cast one at a time with as, so an element that is not a string is added
            // as null rather than dropped. The list length always equals the array length.
            for (int i = 0; i < facebookIDs.Values.Length; i++)
            {
                facebookIDsList.Add(facebookIDs.Values[i] as string);
            }
            
            // Create the Request
            PlayFab.ServerModels.GetPlayFabIDsFromFacebookIDsRequest request = new PlayFab.ServerModels.GetPlayFabIDsFromFacebookIDsRequest()
            {
                FacebookIDs = facebookIDsList,
            };
            
            // The lookup finishes later in one of the two callbacks, and the action waits in this
            // state until then.
            PlayFab.PlayFabServerAPI.GetPlayFabIDsFromFacebookIDs(request,
            // Successful Callback
            (PlayFab.ServerModels.GetPlayFabIDsFromFacebookIDsResult result) =>
            {
                // Create the Response
                WeltaLin.ServerModels.FacebookPlayFabIdPair[] responseData = new WeltaLin.ServerModels.FacebookPlayFabIdPair[result.Data.Count];
                for (int i = 0; i < result.Data.Count; i++)
                {
                    // One wrapper is created per returned pair, in the order the server lists
                    // them. An empty result leaves data holding a zero-length array.
                    responseData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.FacebookPlayFabIdPair>();
                    responseData[i].facebookPlayFabIdPair = result.Data[i];
                }
                data.Values = responseData;

                if (log) { Debug.Log("PVUELog - Getting Playfab IDs From Facebook IDs was successful!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // On failure, data keeps its previous values, error receives the error code, and
                // Finish is not called.
                Debug.Log("PVUELog - There was an error Getting Playfab IDs From Facebook IDs! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
