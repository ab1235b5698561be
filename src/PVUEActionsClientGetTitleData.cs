/*
 * Reads the title's key-value data through the PlayFab client API into two parallel PlayMaker
 * string arrays of keys and values. OnEnter turns the keys array into a filter and sends the
 * request. The success callback replaces both arrays and calls Finish. The failure callback stores
 * the error text and fires errorEvent.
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
    [Tooltip("Retrieves the key-value store of custom title settings.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetTitleData : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Specific keys to search for in the title data (leave null to get all keys)."), ArrayEditor(VariableType.String)]
        public FsmArray keys;

        [ActionSection("Response Properties")]
        [Tooltip("Title specific data for this title. Key of Key-Value Pair (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        [Tooltip("Title specific data for this title. Value of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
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
            // Keys stays null when the keys array is empty, so the request carries no filter. A
            // non-empty array has to hold a string[], since any other array type makes the cast
            // null and the List constructor throw.
            List<string> keysTmp = null;
            if (keys.Values.Length > 0) {
                keysTmp = new List<string>(keys.Values as string[]);
            }

            PlayFab.ClientModels.GetTitleDataRequest request = new PlayFab.ClientModels.GetTitleDataRequest {
                Keys = keysTmp
            };
            PlayFabClientAPI.GetTitleData(request, result => {
                // Both lists are built from the same dictionary, whose Keys and Values enumerate
                // in the same order, so position i of Data_Keys matches position i of Data_Values.
                List<string> tmp = new List<string>(result.Data.Keys);
                Data_Keys.Values = tmp.ToArray();

                List<string> tmp2 = new List<string>(result.Data.Values);
                Data_Values.Values = tmp2.ToArray();

                if (log) {
                    Debug.Log("PVUELog - Getting Title Data was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Getting Title Data (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
