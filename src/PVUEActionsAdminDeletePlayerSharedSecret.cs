/*
 * Deletes the PlayFab player shared secret named by secretKey when its PlayMaker state is entered.
 * The Admin API request is sent asynchronously, and the state remains active until a callback
 * runs. On success the action finishes, writing nothing except an optional log line. On failure
 * the error code goes into error and errorEvent fires, without Finish being called.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Deletes an existing Player Shared Secret Key. It may take up to 5 minutes for this delete to be reflected after this API returns.")]
    public class PVUEActionsAdminDeletePlayerSharedSecret : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("The player shared secret to use when calling Client/GetTitlePublicKey.")]
        public FsmString secretKey;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new PlayFab.AdminModels.DeletePlayerSharedSecretRequest
            {
                SecretKey = secretKey.Value
            };

            PlayFabAdminAPI.DeletePlayerSharedSecret(request,
                (DeletePlayerSharedSecretResult result) =>
                {
                    if (log) Debug.Log("PVUELog - Deleting Player Shared Secret was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    // This is logged even with log off, so failures always reach the console.
                    Debug.Log("PVUELog - There was an error Deleting Player Shared Secret! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
