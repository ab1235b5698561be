/*
 * Fetches the title's news entries through the PlayFab client API and stores each one as a
 * TitleNewsItem wrapper in a PlayMaker array. Reset sets count to 10, and OnEnter sends whatever
 * count holds at that moment. The success callback fills the array and finishes. The failure
 * callback records the error and fires errorEvent.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the title news feed, as configured in the developer portal.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsGetTitleNews : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [Tooltip("Limits the results to the last n entries. Defaults to 10 if not set.")]
        public FsmInt count;

        [ActionSection("Response Properties")]
        [Tooltip("Array of news items. (Read Only)"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.TitleNewsItem))]
        public FsmArray titleNews;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion
        #region â âPVUE BASE ACTION FUNCTIONSç
        public override void Reset() {
            // This is the only place 10 is set; the count sent is whatever count.Value holds when
            // the state is entered.
            count.Value = 10;
        }
        #endregion		
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            PlayFab.ClientModels.GetTitleNewsRequest request = new PlayFab.ClientModels.GetTitleNewsRequest {
                Count = count.Value,
            };
            PlayFabClientAPI.GetTitleNews(request, result => {
                // The array is sized from the returned list, so fewer entries than count simply
                // give a shorter array.
                WeltaLin.ClientModels.TitleNewsItem[] tmp = new WeltaLin.ClientModels.TitleNewsItem[result.News.Count];
                for (int i = 0; i < result.News.Count; i++) {
                    tmp[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TitleNewsItem>();
                    tmp[i].titleNewsItem = result.News[i];
                }
                titleNews.Values = tmp;

                if (log) {
                    Debug.Log("PVUELog - Getting Title News Items was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // Errors are logged regardless of log, and titleNews keeps its earlier contents.
                Debug.Log("PVUELog - There was an error Getting Title News Items (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
