/*
 * Asks the PlayFab admin API to delete a title from a PlayMaker state that has no request inputs.
 * The request object carries no fields, so the call depends only on the PlayFab settings already
 * in effect. Success logs when log is on and calls Finish, and failure stores the error code name
 * and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Permanently deletes a title and all associated configuration.")]
    public class PVUEActionsAdminDeleteTitle : FsmStateAction
    {
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new DeleteTitleRequest
            {
                
            };
            
            // The call is asynchronous: OnEnter returns straight away, and the action stays active
            // until one of the callbacks runs.
            PlayFabAdminAPI.DeleteTitle(request, result =>
            {
                if (log) { Debug.Log("PVUELog - Deleting Title was successful!"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Deleting Title! The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
