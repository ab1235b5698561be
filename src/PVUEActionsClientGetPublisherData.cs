/*
 * Reads the publisher's key-value data through the PlayFab client API and returns it as two
 * parallel PlayMaker string arrays, one of keys and one of values. OnEnter builds the key filter,
 * sends the request and returns. The success callback fills the arrays and calls Finish. The
 * failure callback stores the error text and fires errorEvent.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the key-value store of custom publisher settings.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetPublisherData : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Array of keys to get back data from the Publisher data blob, set by the admin tools."), ArrayEditor(VariableType.String)]
        public FsmArray keys;

        [ActionSection("Response Properties")]
        [Tooltip("Publisher specific data for this title. Key of Key-Value Pair (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        [Tooltip("Publisher specific data for this title. Value of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            // An empty keys array sends Keys as null rather than an empty list. A non-empty array
            // must hold a string[], or the cast yields null and the List constructor throws.
            List<string> keysTmp = null;
            if (keys.Values.Length > 0) {
                keysTmp = new List<string>(keys.Values as string[]);
            }

            PlayFab.ClientModels.GetPublisherDataRequest request = new PlayFab.ClientModels.GetPublisherDataRequest {
                Keys = keysTmp
            };
            PlayFabClientAPI.GetPublisherData(request, result => {
                // Keys and Values come from the same dictionary and enumerate in matching order,
                // so Data_Keys[i] pairs with Data_Values[i]; for example, a two-entry result gives
                // two keys and two values at the same positions.
                List<string> tmp = new List<string>(result.Data.Keys);
                Data_Keys.Values = tmp.ToArray();

                List<string> tmp2 = new List<string>(result.Data.Values);
                Data_Values.Values = tmp2.ToArray();

                if (log) {
                    Debug.Log("PVUELog - Getting Publisher Data was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Getting Publisher Data (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
