/*
 * Fetches the title news feed from the PlayFab server API inside a PlayMaker state. OnEnter sends
 * count as the requested number of items. The success callback wraps each returned news item in a
 * new ScriptableObject wrapper, stores the wrappers in titleNews and finishes. On failure it logs,
 * records the error text and fires errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title news feed, as configured in the developer portal.")]
    public class PVUEActionsServerGetTitleNews : FsmStateAction
	{

        #region Request Properties
        [ActionSection("Request Properties")]

        [Tooltip("Title (headline) of the news item.")]
        public FsmInt count;

        #endregion // Request Properties.

        #region Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Array of news items. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.TitleNewsItem))]
        public FsmArray titleNews;

        #endregion // Response Properties.

        #region Miscellaneous

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion // Miscellaneous.

        public override void OnEnter()
		{
            // Setup GetTitleNewsRequest
            GetTitleNewsRequest request = new GetTitleNewsRequest()
            {
                Count = count.Value
            };

			PlayFabServerAPI.GetTitleNews(request, result =>
            {
                // Sized to the returned count and filled in the same order, so three news items
                // give three wrappers, and an empty feed gives an empty array.
                WeltaLin.ServerModels.TitleNewsItem[] title_array = new WeltaLin.ServerModels.TitleNewsItem[result.News.Count];

                for(int i = 0; i < result.News.Count; i++)
                {
                    // A fresh instance is created for each item on every successful call.
                    title_array[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.TitleNewsItem>();
                    title_array[i].titleNewsItem = result.News[i];
                }

                titleNews.Values = title_array;

                //Send Log.
                if (log)
                    Debug.Log("PVUELog - Getting Title News was successful (Server)!");

                // End of action.
                Finish();
            },
            errorCall =>
            {
                //Send Log.
                Debug.Log("PVUELog - There was an error Getting Title News (Server)! The error is: '" + errorCall.Error + "'!");

                //Error
                error.Value = errorCall.Error.ToString();

                //Play Maker Error
                Fsm.Event(errorEvent);
            });
        }
    }
}
