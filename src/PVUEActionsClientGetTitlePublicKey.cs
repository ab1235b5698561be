/*
 * PlayMaker state action that requests the title's RSA public key from PlayFab, sending the title
 * id and shared secret taken from FSM variables. The asynchronous success callback copies the
 * base64 key string into rSAPublicKey and finishes the action. The failure callback stores the
 * error text and fires errorEvent. Nothing is sent until the state is entered, and the key is
 * available only once the response arrives.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Returns the title's base 64 encoded RSA CSP blob.")]
    public class PVUEActionsClientGetTitlePublicKey : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmString titleID;
        [RequiredField, Tooltip("The shared secret key for this title.")]
        public FsmString titleSharedSecret;


        [ActionSection("Response Properties")]
        [Tooltip("Base64 encoded RSA CSP byte array blob containing the title's public RSA key. (Read Only)")]
        public FsmString rSAPublicKey;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;
        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both values are read at the moment the state is entered, so changes to the variables
            // after that do not affect this request.
            var request = new GetTitlePublicKeyRequest()
            {
                TitleId = titleID.Value,
                TitleSharedSecret = titleSharedSecret.Value
            };
            PlayFabClientAPI.GetTitlePublicKey(request, result => {

                // The key stays as the base64 string returned, and nothing here decodes it into
                // bytes.
                rSAPublicKey.Value = result.RSAPublicKey;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Title Public ID was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Getting Title Public ID (Client)! The error is: '" + errorCall.Error + "'!");
                // On failure rSAPublicKey keeps whatever value it held before, and the action
                // stays unfinished.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
