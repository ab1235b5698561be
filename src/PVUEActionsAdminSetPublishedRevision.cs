/*
 * Makes a given Cloud Script revision of a given version the published one, through the PlayFab
 * admin API. Both numbers are read from FsmInt fields when the state is entered, and nothing from
 * the reply is stored. Success finishes the action; failure stores the error text and fires
 * errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets the currently published revision of a title Cloud Script.")]
    public class PVUEActionsAdminSetPublishedRevision : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Revision to make the current published revision.")]
        public FsmInt revision;
        [Tooltip("Version number.")]
        public FsmInt version;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            var request = new SetPublishedRevisionRequest
            {
                // Request Properties
                Revision = revision.Value,
                Version = version.Value,
            };

            PlayFabAdminAPI.SetPublishedRevision(request,
            (result) =>
            {
                if (log == true)
                {
                    Debug.Log("PVUELog - Setting Published Revision was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs whether or not log is set. Finish is not called, so errorEvent is
                // the way out of the state.
                Debug.Log("PVUELog - There was an error Setting Published Revision! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
