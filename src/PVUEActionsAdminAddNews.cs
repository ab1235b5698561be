/*
 * Sends one news item (headline, body and an optional publish time) to the PlayFab admin news feed
 * when the state is entered, and stores the returned news ID. On success the action finishes. On
 * failure the error text is stored and errorEvent is fired.
 */
using UnityEngine;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a new news item to the title's news feed.")]
    public class PVUEActionsAdminAddNews : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Title (headline) of the news item.")]
        public FsmString title;
        [Tooltip("Body text of the news.")]
        public FsmString body;
        [Tooltip("Time this news was published. If not set, defaults to now.")]
        public FsmString timeStamp;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString newsID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // An unset or empty timestamp is sent as null. Any other text is parsed by
            // Convert.ToDateTime under the current culture, which throws before the request is
            // sent if the text is not a recognisable date.
            System.DateTime? unbox = string.IsNullOrEmpty(timeStamp.Value) ? (System.DateTime?)null : System.Convert.ToDateTime(timeStamp.Value);

            var request = new AddNewsRequest
            {
                // Request Properties
                Title = title.Value,
                Body = body.Value,
                Timestamp = unbox
            };

            // The call is asynchronous: OnEnter returns at once, and one of the two callbacks runs
            // later to write the outputs.
            PlayFabAdminAPI.AddNews(request,
            (result) =>
            {

                // Response Properties
                newsID.Value = result.NewsId;

                if (log == true)
                {
                    Debug.Log("PVUELog - Adding News was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs whether or not log is set. Finish is not called on this path, so
                // errorEvent is what moves the state machine on.
                Debug.Log("PVUELog - There was an error Adding News! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
