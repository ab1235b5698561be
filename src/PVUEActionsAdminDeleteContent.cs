/*
 * Deletes one content file from the PlayFab title through the admin API when the PlayMaker state
 * is entered. The request carries only the key. Success finishes the action. Failure stores the
 * error text and sends errorEvent without finishing, so the state machine moves on only through
 * that event.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Delete a content file from the title.")]
    public class PVUEActionsAdminDeleteContent : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
        public FsmString key;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new PlayFab.AdminModels.DeleteContentRequest { Key = key.Value };
            // The call returns at once and one of the two callbacks runs later, so the action
            // stays active until one of them fires.
            PlayFab.PlayFabAdminAPI.DeleteContent(request,
                result =>
                {
                    if (log)
                    {
                        UnityEngine.Debug.Log("PVUELog - Deleting Content was successful!");
                    }
                    Finish();
                },
                errorCall =>
                {
                    // The error is logged whatever the log flag is set to; only the success
                    // message depends on it.
                    UnityEngine.Debug.Log("PVUELog - There was an error Deleting Content! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
        }
    }
}
