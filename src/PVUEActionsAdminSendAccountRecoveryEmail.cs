/*
 * Makes the PlayFab admin API send an account recovery email to the address given in the PlayMaker
 * state. OnEnter sends the email value and returns. Success optionally logs and calls Finish, and
 * failure always logs, copies the error code name into error and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Forces an email to be sent to the registered email address for the user's account, with a link allowing the user to change the password.")]
    public class PVUEActionsAdminSendAccountRecoveryEmail : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("User email address attached to their account.")]
        public FsmString email;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Only Email is set on the request, and every other request field keeps its default.
            var request = new SendAccountRecoveryEmailRequest
            {
                Email = email.Value
            };
            
            // The callbacks run later, after OnEnter has returned, and until then the action stays
            // unfinished.
            PlayFabAdminAPI.SendAccountRecoveryEmail(request, result =>
            {
                if (log) { Debug.Log("PVUELog - Sending Account Recovery Email was successful (Admin)!"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Sending Account Recovery Email (Admin)! The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
