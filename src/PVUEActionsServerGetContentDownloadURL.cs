/*
 * A PlayMaker state action that asks the PlayFab server API for a pre-signed URL for one content
 * key. OnEnter copies the key, the HTTP method and the CDN flag into a request and sends it; the
 * call returns at once, and the state stays active until one of the two callbacks runs. On success
 * the URL is written to the url variable and Finish ends the action. On failure the error text is
 * logged, stored in error, and errorEvent is sent to the state machine, which is the only way the
 * state moves on in that case.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("This API retrieves a pre-signed URL for accessing a content file for the title. A subsequent HTTP GET to the returned URL will attempt to download the content. A HEAD query to the returned URL will attempt to retrieve the metadata of the content. Note that a successful result does not guarantee the existence of this content - if it has not been uploaded, the query to retrieve the data will fail. See this post for more information: https://community.playfab.com/hc/en-us/community/posts/205469488-How-to-upload-files-to-PlayFab-s-Content-Service. Also, please be aware that the Content service is specifically PlayFab's CDN offering, for which standard CDN rates apply.")]
    public class PVUEActionsServerGetContentDownloadURL : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Key of the content item to fetch, usually formatted as a path, e.g. images/a.png.")]
        public FsmString key;
        [Tooltip("HTTP method to fetch item - GET or HEAD. Use HEAD when only fetching metadata. Default is GET.")]
        public FsmString httpMethod;
        [Tooltip("True if download through CDN. CDN provides better download bandwidth and time. However, if you want latest, non-cached version of the content, set this to false. Default is true.")]
        public bool thruCDN;

        [ActionSection("Response Properties")]
        [Tooltip("URL for downloading content via HTTP GET or HEAD method. The URL will expire in 1 hour.")]
        public FsmString url;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetContentDownloadURL()
        {
        }

        /// <summary>
        /// Only thruCDN gets a default here. key, httpMethod, url and error keep whatever they
        /// already held when the action is reset in the editor.
        /// </summary>
        public override void Reset()
        {
            thruCDN = true;
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.GetContentDownloadUrlRequest request = new PlayFab.ServerModels.GetContentDownloadUrlRequest()
            {
                Key = key.Value,
                HttpMethod = httpMethod.Value,
                ThruCDN = thruCDN
            };

            // The trailing null fills the custom-data argument of the PlayFab call. Neither
            // callback reads it.
            PlayFab.PlayFabServerAPI.GetContentDownloadUrl(request, (result) => 
            {
                url.Value = result.URL;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Content Download URL was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                // This line is logged whether or not log is set; only the success message depends
                // on that flag.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Content Download URL (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
