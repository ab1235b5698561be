/*
 * PlayMaker state action that removes the Google account link from the player's PlayFab account.
 * The request carries no fields, so nothing in this action chooses which account is affected.
 * Success optionally logs and finishes the action. Failure records the error text and fires
 * errorEvent.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Unlinks the related Google account from the user's PlayFab account (developers.google.com/android/reference/com/google/android/gms/auth/GoogleAuthUtil#public-methods).")]
    public class PVUEActionsClientUnlinkGoogleAccount : FsmStateAction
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
            var request = new UnlinkGoogleAccountRequest()
            {

            };
            PlayFabClientAPI.UnlinkGoogleAccount(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Unlinking Google Account was successful!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Unlinking Google Account! The error is: '" + errorCall.Error + "'!");
                // After a failure the state stays active until errorEvent moves it on.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
