/*
 * Cancels an open trade by id through the PlayFab client API when the state is entered. The
 * request is sent from OnEnter, and the result comes back later in one of two callbacks. Success
 * wraps the returned trade in a new TradeInfo asset, stores it in tradeInfo, optionally logs and
 * calls Finish. Failure always logs, copies the error text to error and fires errorEvent without
 * finishing.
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
    public class PVUEActionsClientCancelTrade : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Trade identifier.")]
        public FsmString tradeID;

        [ActionSection("Response Properties")]
        [Tooltip("Details about trade which was just canceled. (Read Only)"), UIHint(UIHint.Variable), ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
        public FsmObject tradeInfo;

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
            PlayFab.ClientModels.CancelTradeRequest request = new PlayFab.ClientModels.CancelTradeRequest {
                TradeId = tradeID.Value,
            };

            PlayFabClientAPI.CancelTrade(request, result => {
                WeltaLin.ClientModels.TradeInfo tradeInfoTmp = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                // The wrapper holds the server's trade object as returned; no fields are copied
                // out of it.
                tradeInfoTmp.tradeInfo = result.Trade;
                tradeInfo.Value = tradeInfoTmp;

                if (log) {
                    Debug.Log("PVUELog - Cancelling Trade was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // This log line ignores the log flag, so failures always reach the console.
                Debug.Log("PVUELog - There was an error Cancelling Trade (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
