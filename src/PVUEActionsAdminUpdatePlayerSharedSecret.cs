/*
 * Changes an existing PlayFab player shared secret through the Admin API, giving the key named by
 * secretKey the chosen friendly name and enabled or disabled state. The request is built and sent
 * on entering the state. Success logs if asked and finishes; failure records the error code in
 * error and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates a existing Player Shared Secret Key. It may take up to 5 minutes for this update to become generally available after this API returns.")]
    public class PVUEActionsAdminUpdatePlayerSharedSecret : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Disable or Enable this key.")]
        public bool disabled;
        [Tooltip("Friendly name for this key.")]
        public FsmString friendlyName;
        [Tooltip("The shared secret key to update.")]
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
            // disabled is a plain bool, not an FsmBool, so it is fixed in the action's settings
            // and cannot come from an FSM variable. True asks for the key to be turned off and
            // false for it to be on.
            var request = new PlayFab.AdminModels.UpdatePlayerSharedSecretRequest
            {
                Disabled = disabled,
                FriendlyName = friendlyName.Value,
                SecretKey = secretKey.Value
            };

            PlayFabAdminAPI.UpdatePlayerSharedSecret(request,
                (UpdatePlayerSharedSecretResult result) =>
                {
                    if (log) Debug.Log("PVUELog - Updating Player Shared Secret was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Updating Player Shared Secret! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
