/*
 * PlayMaker state action that removes the Steam link from the player's PlayFab account with an
 * empty request. On success it optionally logs and finishes. On failure it keeps the error text in
 * error and fires errorEvent instead of finishing.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Unlinks the related Steam account from the user's PlayFab account.")]
    public class PVUEActionsClientUnlinkSteam : FsmStateAction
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
            var request = new UnlinkSteamAccountRequest()
            {

            };
            PlayFabClientAPI.UnlinkSteamAccount(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Unlinking Steam was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Unlinking Steam (Client)! The error is: '" + errorCall.Error + "'!");
                // error is written only on failure, so after a success it may still hold text from
                // an earlier run.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
