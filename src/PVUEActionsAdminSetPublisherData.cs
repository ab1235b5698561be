/*
 * Writes one key-value pair into the title's publisher data through the PlayFab admin API. Key and
 * value are taken from FsmString fields when the state is entered. Success finishes the action,
 * and failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the key-value store of custom publisher settings.")]
    public class PVUEActionsAdminSetPublisherData : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
        public FsmString key;
        [Tooltip("New value to set. Set to null to remove a value.")]
        public FsmString value;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            var request = new SetPublisherDataRequest
            {
                Key = key.Value,
                Value = value.Value
            };

            PlayFabAdminAPI.SetPublisherData(request,
            (result) =>
            {
                if (log == true)
                {
                    Debug.Log("PVUELog - Setting Publisher Data was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs whether or not log is set. Finish is not called on this path.
                Debug.Log("PVUELog - There was an error Setting Publisher Data! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

}
