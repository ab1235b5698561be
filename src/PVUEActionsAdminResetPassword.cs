/*
 * Sets a new password for a player through the PlayFab admin API, using a reset token. OnEnter
 * sends the password and token as entered and returns. The success callback optionally logs and
 * calls Finish. The failure callback logs the error code, copies its name into error and fires
 * errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Reset a player's password for a given title.")]
    public class PVUEActionsAdminResetPassword : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("The new password for the player.")]
        public FsmString password;
        [RequiredField, Tooltip("The token of the player requesting the password reset.")]
        public FsmString token;
        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both values are passed through unchanged. No length or format check happens here, so
            // any rejection arrives through the error callback.
            var request = new ResetPasswordRequest
            {
                Password = password.Value,
                Token = token.Value
            };
            
            PlayFabAdminAPI.ResetPassword(request, result =>
            {
                if (log) { Debug.Log("PVUELog - Resetting Password was successful! (Admin)"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Resetting Password! (Admin) The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
