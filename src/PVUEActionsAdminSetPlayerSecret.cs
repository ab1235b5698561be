/*
 * Sets the secret used to sign API requests for one PlayFab player, through the Admin API.
 * playerSecret and playFabId are sent unchanged in a SetPlayerSecretRequest when the state is
 * entered. A successful reply carries nothing the action reads, so the action only logs if asked
 * and finishes. A failed reply stores the error code in error and fires errorEvent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets or resets the player's secret. Player secrets are used to sign API requests.")]
    public class PVUEActionsAdminSetPlayerSecret : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Player secret that is used to verify API request signatures (Enterprise Only).")]
        public FsmString playerSecret;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playFabId;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The secret itself is never logged; only fixed messages and the error code reach the
            // console.
            var request = new SetPlayerSecretRequest
            {
                PlayerSecret = playerSecret.Value,
                PlayFabId = playFabId.Value
            };

            PlayFabAdminAPI.SetPlayerSecret(request,
                (SetPlayerSecretResult result) =>
                {
                    if (log) Debug.Log("PVUELog - Setting Player Secret was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Setting Player Secret! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
