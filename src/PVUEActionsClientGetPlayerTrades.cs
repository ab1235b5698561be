/*
 * Fetches the player's trades through the PlayFab client API, optionally filtered by status, and
 * splits them into two PlayMaker arrays: trades still open and trades already accepted. The
 * request is sent in OnEnter. On success each returned trade is wrapped in its own new TradeInfo
 * asset, both arrays are replaced, and Finish is called. On failure the error text goes to error
 * and errorEvent is fired.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Cancels an open trade.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetPlayerTrades : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [Tooltip("Returns only trades with the given status. If Use Status Filter is off, returns all trades.")]
        public PlayFab.ClientModels.TradeStatus statusFilter;
        [Tooltip("When off, the status filter is not sent and all trades are returned.")]
        public bool useStatusFilter = true;

        [ActionSection("Response Properties")]
        [Tooltip("The trades for this player which are currently available to be accepted. (Read Only)"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.TradeInfo))]
        public FsmArray openedTrades;
        [Tooltip("History of trades which this player has accepted. (Read Only)"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.TradeInfo))]
        public FsmArray acceptedTrades;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            PlayFab.ClientModels.GetPlayerTradesRequest request = new PlayFab.ClientModels.GetPlayerTradesRequest {
                StatusFilter = useStatusFilter ? statusFilter : (PlayFab.ClientModels.TradeStatus?)null,
            };

            PlayFabClientAPI.GetPlayerTrades(request, result => {
                // The array length equals the returned list's count, so a player with no open
                // trades gets an empty array rather than keeping the previous values.
                WeltaLin.ClientModels.TradeInfo[] openesTmp = new WeltaLin.ClientModels.TradeInfo[result.OpenedTrades.Count];
                for (int i = 0; i < result.OpenedTrades.Count; i++) {
                    openesTmp[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                    openesTmp[i].tradeInfo = result.OpenedTrades[i];
                }
                openedTrades.Values = openesTmp;

                // Accepted trades are wrapped the same way with separate instances, so entries in
                // the two arrays are distinct objects.
                WeltaLin.ClientModels.TradeInfo[] acceptedTmp = new WeltaLin.ClientModels.TradeInfo[result.AcceptedTrades.Count];
                for (int i = 0; i < result.AcceptedTrades.Count; i++) {
                    acceptedTmp[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                    acceptedTmp[i].tradeInfo = result.AcceptedTrades[i];
                }
                acceptedTrades.Values = acceptedTmp;

                if (log) {
                    Debug.Log("PVUELog - Getting Player Trades was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // Failure leaves openedTrades and acceptedTrades as they were before the call.
                Debug.Log("PVUELog - There was an error Getting Player Trades (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
