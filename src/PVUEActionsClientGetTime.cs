/*
 * Asks the PlayFab client API for the current server time and writes it as text into a PlayMaker
 * string variable. The request has no parameters. On success the time is stored and Finish is
 * called; on failure the error text goes to error and errorEvent fires.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the current server time.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetTime : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Response Properties")]
        [Tooltip("Current server time when the request was received, in UTC. (Read Only)")]
        public FsmString time;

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
            PlayFab.ClientModels.GetTimeRequest request = new PlayFab.ClientModels.GetTimeRequest();

            PlayFabClientAPI.GetTime(request, result => {
                // The DateTime is formatted with ToString, so the text follows the current
                // culture's date and time format and is not a fixed pattern.
                time.Value = result.Time.ToString();

                if (log) {
                    Debug.Log("PVUELog - Getting Time was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Getting Time (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
