/*
 * Accepts a trade through the PlayFab client API when its PlayMaker state is entered, sending the
 * offering player, the trade id and the inventory instance ids given in exchange. The call is
 * asynchronous: OnEnter only builds and sends the request, and the action keeps running until a
 * callback arrives. On success the returned trade is wrapped in a TradeInfo asset and stored in
 * tradeInfo before Finish. On failure the error text goes to error and errorEvent is fired instead
 * of Finish.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Accepts an open trade. If the call is successful, the offered and accepted items will be swapped between the two players' inventories.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientAcceptTrade : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Player who opened the trade.")]
        public FsmString offeringPlayerID;
        [RequiredField, Tooltip("Trade identifier.")]
        public FsmString tradeID;
        [Tooltip("Items from the accepting player's or guild's inventory in exchange for the offered items in the trade. In the case of a gift, this will be null."), ArrayEditor(VariableType.String)]
        public FsmArray acceptedInstanceIds;

        [ActionSection("Response Properties")]
        [Tooltip("Details about trade which was just accepted. (Read Only)"), UIHint(UIHint.Variable), ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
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
            // The array's Values must be a string[]. Otherwise the as cast gives null and the List
            // constructor throws. An empty array is sent as an empty list, not as null.
            List<string> acceptedInstanceIdsTmp = new List<string>(acceptedInstanceIds.Values as string[]);

            PlayFab.ClientModels.AcceptTradeRequest request = new PlayFab.ClientModels.AcceptTradeRequest {
                OfferingPlayerId = offeringPlayerID.Value,
                TradeId = tradeID.Value,
                AcceptedInventoryInstanceIds = acceptedInstanceIdsTmp
            };

            PlayFabClientAPI.AcceptTrade(request, result => {
                // Each success creates a new ScriptableObject to hold the trade, because the
                // PlayMaker object variable carries Unity objects.
                WeltaLin.ClientModels.TradeInfo tradeInfoTmp = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                tradeInfoTmp.tradeInfo = result.Trade;
                tradeInfo.Value = tradeInfoTmp;

                if (log) {
                    Debug.Log("PVUELog - Accepting Trade was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // Failures are logged whether or not log is set.
                Debug.Log("PVUELog - There was an error Accepting Trade (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
