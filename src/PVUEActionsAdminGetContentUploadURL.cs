/*
 * Requests a pre-signed upload URL for one content key and MIME type from the PlayFab admin API
 * and stores it in a string variable. The upload itself is a later HTTP PUT made elsewhere, with
 * the same content type header that was sent here. Success finishes the action; failure stores the
 * error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the pre-signed URL for uploading a content file. A subsequent HTTP PUT to the returned URL uploads the content.")]
    public class PVUEActionsAdminGetContentUploadURL : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
        public FsmString key;

        [Tooltip("A standard MIME type describing the format of the contents. The same MIME type has to be set in the header when uploading the content. If not specified, the MIME type is 'binary/octet-stream' by default.")]
        public FsmString contentType;

        [ActionSection("Response Properties")]
        [Tooltip("UURL for uploading content via HTTP PUT method. The URL will expire in 1 hour.")]
        public FsmString url;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both values are sent as they stand, with no trimming or checks in this method.
            var request = new PlayFab.AdminModels.GetContentUploadUrlRequest { Key = key.Value, ContentType = contentType.Value };
            PlayFab.PlayFabAdminAPI.GetContentUploadUrl(request,
                result =>
                {
                    // url is written before Finish so the value is already in place once the
                    // action counts as finished and the state can move on.
                    url.Value = result.URL;
                    if (log)
                    {
                        UnityEngine.Debug.Log("PVUELog - Getting Content Upload URL was successful!");
                    }
                    Finish();
                },
                errorCall =>
                {
                    UnityEngine.Debug.Log("PVUELog - There was an error Getting Content Upload URL! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
        }
    }
}
