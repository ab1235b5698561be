/*
 * Removes every statistic of one character belonging to one player through the PlayFab Admin API
 * when its state is entered. Both IDs are copied from the FSM variables into the request as they
 * stand. The call is asynchronous: success returns no data and just finishes the action. Failure
 * stores the error code in error and fires errorEvent, leaving the state active until the FSM
 * follows that event.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Completely removes all statistics for the specified character, for the current game.")]
    public class PVUEActionsAdminResetCharacterStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The character ID is sent together with its owner's PlayFab ID.
            var request = new ResetCharacterStatisticsRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value
            };

            PlayFabAdminAPI.ResetCharacterStatistics(request,
                (ResetCharacterStatisticsResult result) =>
                {
                    if (log) Debug.Log("PVUELog - Resetting Character Statistics was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    // The error line is written even when log is off; only the success message
                    // depends on that flag.
                    Debug.Log("PVUELog - There was an error Resetting Character Statistics! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
