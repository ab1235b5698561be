/*
 * PlayMaker state action that asks PlayFab for a Photon custom authentication token for the Photon
 * application id in photonAppID. OnEnter builds the request and starts the asynchronous call. On
 * success the token is copied into photonAuthToken before Finish, and on failure the error text
 * goes to error and errorEvent fires. Variables bound to photonAuthToken change only after the
 * response arrives, not when OnEnter returns.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Gets a Photon custom authentication token that can be used to securely join the player into a Photon room. See api.playfab.com/docs/using-photon-with-playfab for more details.")]
    public class PVUEActionsClientGetPhotonAuthToken : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("The Photon applicationId for the game you wish to log into.")]
        public FsmString photonAppID;


        [ActionSection("Response Properties")]
        [Tooltip("The Photon authentication token for this game-session. (Read Only)")]
        public FsmString photonAuthToken;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new GetPhotonAuthenticationTokenRequest()
            {
                PhotonApplicationId = photonAppID.Value
            };
            PlayFabClientAPI.GetPhotonAuthenticationToken(request, result => {

                // The token is written before Finish so that actions in the next state already see
                // it.
                photonAuthToken.Value = result.PhotonCustomAuthenticationToken;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Photon Authentication Token was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Getting Photon Authentication Token (Client)! The error is: '" + errorCall.Error + "'!");
                // Only the error's text is stored, and the action is left unfinished, so leaving
                // the state depends on errorEvent.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
