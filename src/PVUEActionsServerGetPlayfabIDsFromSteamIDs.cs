/*
 * Looks up PlayFab IDs for a set of Steam profile IDs through the PlayFab server API and returns
 * the pairs as an array of wrapper objects. OnEnter copies each element of steamStringIDs into a
 * string list and sends the request with two callbacks. The success callback wraps each returned
 * pair, replaces data's values and finishes the action. The failure callback stores the error code
 * and fires errorEvent instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.")]
    public class PVUEActionsServerGetPlayfabIDsFromSteamIDs : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray steamStringIDs;

        // Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Mapping of Steam identifiers to PlayFab identifiers.. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.SteamPlayFabIdPair))]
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
            List<string> steamStringIDsList = new List<string>();
            // Each element is cast with as and added even if the cast gives null. An array of
            // three entries therefore always yields a three-entry list in the same order.
            for (int i = 0; i < steamStringIDs.Values.Length; i++)
            {
                steamStringIDsList.Add(steamStringIDs.Values[i] as string);
            }

            // Create the Request
            PlayFab.ServerModels.GetPlayFabIDsFromSteamIDsRequest request = new PlayFab.ServerModels.GetPlayFabIDsFromSteamIDsRequest()
            {
                SteamStringIDs = steamStringIDsList,
            };
            
            // This only starts the request. The action stays active until the success or failure
            // callback runs.
            PlayFab.PlayFabServerAPI.GetPlayFabIDsFromSteamIDs(request,
            // Successful Callback
            (PlayFab.ServerModels.GetPlayFabIDsFromSteamIDsResult result) =>
            {
                // As in the Facebook action, each pair is wrapped so the object array can hold it.
                WeltaLin.ServerModels.SteamPlayFabIdPair[] responseData = new WeltaLin.ServerModels.SteamPlayFabIdPair[result.Data.Count];
                for (int i = 0; i < result.Data.Count; i++)
                {
                    // The wrapper's steamPlayFabIdPair field holds the PlayFab pair unchanged. A
                    // result with zero entries gives data an empty array.
                    responseData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.SteamPlayFabIdPair>();
                    responseData[i].steamPlayFabIdPair = result.Data[i];
                }
                data.Values = responseData;

                if (log) { Debug.Log("PVUELog - Getting Playfab IDs from Steam IDs was successful!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // Failure leaves data untouched and is logged even when log is off. It does not
                // call Finish.
                Debug.Log("PVUELog - There was an error Getting Playfab IDs from Steam IDs! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
