/*
 * PlayMaker state action that sends the URL in imageUrl to PlayFab as the player's new avatar URL.
 * The request is built when the state is entered and sent asynchronously. Success optionally logs
 * and finishes. Failure stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Update the avatar URL of the player.")]
    public class PVUEActionsClientUpdateAvatarURL : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("URL of the avatar image. If empty, it removes the existing avatar URL.")]
        public FsmString imageUrl;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The value is passed on as is. Nothing here checks that it is a well-formed URL, so
            // any rejection comes back through the error callback.
            var request = new UpdateAvatarUrlRequest()
            {
                ImageUrl = imageUrl.Value
            };
            PlayFabClientAPI.UpdateAvatarUrl(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Updating Avatar Url was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Updating Avatar Url (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
