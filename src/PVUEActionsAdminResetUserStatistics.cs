/*
 * Asks the PlayFab Admin API to clear all statistics of the user named by playfabID when its
 * PlayMaker state is entered. The request carries only that ID, and the success callback gets no
 * data worth storing, so it only logs when asked and finishes the action. The failure callback
 * stores the error text in error and raises errorEvent.
 */
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Completely removes all statistics for the specified user, for the current game.")]
    public class PVUEActionsAdminResetUserStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the " +
                 "operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            ResetUserStatisticsRequest requestCall = new ResetUserStatisticsRequest()
            {
                PlayFabId = playfabID.Value,
            };
            PlayFab.PlayFabAdminAPI.ResetUserStatistics(requestCall, result =>
            {

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Resetting User Statistics was successful!");
                

                Finish();
            }, errorCall =>
            {
                // This is logged even when log is off, and the action is left unfinished, so only
                // errorEvent moves the FSM on.
                UnityEngine.Debug.Log("PVUELog - There was an error Resetting User Statistics! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
