/*
 * PlayMaker state action that unlinks the Twitch account from the player's PlayFab account, using
 * a request with no fields to fill. Success optionally logs and finishes the action. Failure
 * stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Unlinks the related Twitch account from the user's PlayFab account.")]
    public class PVUEActionsClientUnlinkTwitch : FsmStateAction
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
            var request = new UnlinkTwitchAccountRequest()
            {

            };
            // log affects only the success message, because the failure message below is written
            // whether or not log is set.
            PlayFabClientAPI.UnlinkTwitch(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Unlinking Twitch was successful (Client)!");
                }

                // Finish is reached only here, so the action completes only when PlayFab reports
                // success.
                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Unlinking Twitch (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
