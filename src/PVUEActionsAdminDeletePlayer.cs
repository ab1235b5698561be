/*
 * Deletes one player account from the title through the PlayFab admin API, driven by a PlayMaker
 * state. OnEnter sends the ID held in playfabID and returns. The success callback optionally logs
 * and calls Finish. The failure callback always logs, copies the error code into error and fires
 * errorEvent instead of finishing.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes a user's player account from a title and deletes all associated data.")]
    public class PVUEActionsAdminDeletePlayer : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [ArrayEditor(VariableType.String), Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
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
            // The string is read once on entry, so later changes to the variable do not affect a
            // request already sent.
            var request = new DeletePlayerRequest
            {
                PlayFabId = playfabID.Value
            };
            
            PlayFabAdminAPI.DeletePlayer(request, result =>
            {
                if (log) { Debug.Log("PVUELog - Deleting Player was successful!"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Deleting Player! The error is: '" + error.Error + "'!");
                // ToString gives the name of the PlayFab error code, not a longer error message.
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
