/*
 * Creates a PlayFab player shared secret under the given friendly name when its PlayMaker state is
 * entered. The Admin API call is asynchronous: OnEnter only sends the request, and the state stays
 * active until one of the two callbacks runs. On success the returned key goes into secretKey and
 * the action finishes. On failure the error code goes into error and errorEvent fires instead of
 * Finish, so the FSM's transition decides what happens next.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates a new Player Shared Secret Key. It may take up to 5 minutes for this key to become generally available after this API returns.")]
    public class PVUEActionsAdminCreatePlayerSharedSecret : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Friendly name for this key.")]
        public FsmString friendlyName;

        [ActionSection("Response Properties")]
        [Tooltip("The player shared secret to use when calling Client/GetTitlePublicKey. (Read Only)")]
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
            var request = new PlayFab.AdminModels.CreatePlayerSharedSecretRequest
            {
                FriendlyName = friendlyName.Value
            };

            PlayFabAdminAPI.CreatePlayerSharedSecret(request,
               (CreatePlayerSharedSecretResult result) =>
               {
                   // The key is stored before Finish, so any state reached after this one already
                   // sees the new value.
                   secretKey.Value = result.SecretKey;

                   if (log) Debug.Log("PVUELog - Creating Player Shared Secret was successful!");
                   Finish();
               },
               (PlayFabError errorCall) =>
               {
                   // Errors are logged whatever the log flag says; only the success message
                   // depends on it.
                   Debug.Log("PVUELog - There was an error Creating Player Shared Secret! The error is: '" + errorCall.Error + "'!");
                   error.Value = errorCall.Error.ToString();
                   Fsm.Event(errorEvent);
               }
            );
        }
    }
}
