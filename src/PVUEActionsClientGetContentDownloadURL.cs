/*
 * Asks PlayFab for a pre-signed URL to one content file and writes that URL into an FSM string
 * variable. Reset puts the CDN flag back to true whenever the action is reset. OnEnter builds the
 * request from the key, the HTTP method and the CDN flag, then starts the asynchronous call.
 * Success stores result.URL in url and finishes. Failure records the error code name in error and
 * sends errorEvent.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("This API retrieves a pre-signed URL for accessing a content file for the title. A subsequent HTTP GET to the returned URL will attempt to download the content. A HEAD query to the returned URL will attempt to retrieve the metadata of the content. Note that a successful result does not guarantee the existence of this content - if it has not been uploaded, the query to retrieve the data will fail. See this post for more information: https://community.playfab.com/hc/en-us/community/posts/205469488-How-to-upload-files-to-PlayFab-s-Content-Service. Also, please be aware that the Content service is specifically PlayFab's CDN offering, for which standard CDN rates apply.")]
  public class PVUEActionsClientGetContentDownloadURL : FsmStateAction {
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


    /// <summary>
    /// Reset restores only thruCDN, and the string fields keep whatever values they already hold.
    /// </summary>
    public override void Reset() {
      thruCDN = true;
    }

    public override void OnEnter()  {
      GetContentDownloadUrlRequest request = new GetContentDownloadUrlRequest () {
        Key = key.Value,
        HttpMethod = httpMethod.Value,
        ThruCDN = thruCDN
      
      };
      PlayFabClientAPI.GetContentDownloadUrl (request, (PlayFab.ClientModels.GetContentDownloadUrlResult result) => {
        // The URL is only stored, not fetched, so downloading from it is left to later states.
        url.Value = result.URL;

        if (log)  {
          Debug.Log ("PVUELog - Getting Content Download URL was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        // Failure logs even when log is off and leaves the action unfinished, so leaving the state
        // depends on errorEvent.
        Debug.Log ("PVUELog - There was an error Getting Content Download URL (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
