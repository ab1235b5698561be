/*
 * Looks up one trade by offering player and trade id through the PlayFab client API and stores the
 * result in a PlayMaker object variable. OnEnter sends the request and returns. The success
 * callback wraps result.Trade in a new TradeInfo asset, assigns it and calls Finish. The failure
 * callback records the error text and fires errorEvent without finishing.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Gets the current status of an existing trade.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetTradeStatus : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Player who opened the trade.")]
        public FsmString offeringPlayerID;
        [RequiredField, Tooltip("Trade identifier as returned by OpenTradeOffer.")]
        public FsmString tradeID;

        [ActionSection("Response Properties")]
        [Tooltip("Information about the requested trade. (Read Only)"), UIHint(UIHint.Variable), ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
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
            PlayFab.ClientModels.GetTradeStatusRequest request = new PlayFab.ClientModels.GetTradeStatusRequest {
                OfferingPlayerId = offeringPlayerID.Value,
                TradeId = tradeID.Value,
            };

            PlayFabClientAPI.GetTradeStatus(request, result => {
                // A new wrapper is created on each success, so tradeInfo is pointed at a fresh
                // object rather than updating the one it held before.
                WeltaLin.ClientModels.TradeInfo tradeInfoTmp = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                tradeInfoTmp.tradeInfo = result.Trade;
                tradeInfo.Value = tradeInfoTmp;

                if (log) {
                    Debug.Log("PVUELog - Getting Trade Status was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // On failure tradeInfo keeps whatever it held before.
                Debug.Log("PVUELog - There was an error Getting Trade Status (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
