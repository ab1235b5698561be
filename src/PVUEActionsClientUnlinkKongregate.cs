/*
 * PlayMaker state action that unlinks the Kongregate account from the player's PlayFab account. It
 * sends an empty request and then waits for PlayFab. Success optionally logs and calls Finish.
 * Failure writes the error text into error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Unlinks the related Kongregate identifier from the user's PlayFab account.")]
    public class PVUEActionsClientUnlinkKongregate : FsmStateAction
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
            var request = new UnlinkKongregateAccountRequest()
            {

            };
            // The call returns at once, and Finish runs only later, from the success callback.
            PlayFabClientAPI.UnlinkKongregate(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Unlinking Kongregate was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Unlinking Kongregate (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
