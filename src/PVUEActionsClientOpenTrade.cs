/*
 * Builds a PlayFab client OpenTrade request from three string arrays set in the PlayMaker editor,
 * sends it, and stores the returned trade in an FsmObject variable. OnEnter turns each FsmArray
 * into a List<string>, puts the three lists in the request, and passes a success callback and a
 * failure callback to PlayFabClientAPI.OpenTrade. On success the trade model is wrapped in a new
 * ScriptableObject so the FsmObject can hold it, and the action finishes. On failure the error
 * code is written to a string variable and errorEvent is sent instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Opens a new outstanding trade.")]
    public class PVUEActionsClientOpenTrade : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [Tooltip("Player inventory items offered for trade. If not set, the trade is effectively a gift request.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray offeredInventoryInstanceIds;

        [Tooltip("Catalog items accepted for the trade. If not set, the trade is effectively a gift.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray requestedCatalogItemIds;

        [Tooltip("Players who are allowed to accept the trade. If null, the trade may be accepted by any player. If empty, the trade may not be accepted by any player.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray allowedPlayerIds;

        // Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Details about trade which was just accepted. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
        public FsmObject tradeInfo;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Request Conversions
            var offeredInventoryInstanceIdsList = new List<string>(offeredInventoryInstanceIds.Values as string[]);
            // Each of the three arrays goes through the same conversion, so each list keeps the
            // array's strings in editor order.
            var requestedCatalogItemIdsList = new List<string>(requestedCatalogItemIds.Values as string[]);
            var allowedPlayerIdsList = new List<string>(allowedPlayerIds.Values as string[]);

            // Create the Request
            var request = new PlayFab.ClientModels.OpenTradeRequest()
            {
                OfferedInventoryInstanceIds = offeredInventoryInstanceIdsList,
                RequestedCatalogItemIds = requestedCatalogItemIdsList,
                AllowedPlayerIds = allowedPlayerIdsList,
            };

            // OpenTrade only sends the call. OnEnter returns at once, and the state stays on this
            // action until one of the two callbacks below runs.
            PlayFab.PlayFabClientAPI.OpenTrade(request,
            // Successful Callback
            (PlayFab.ClientModels.OpenTradeResponse result) =>
            {
                // Create the Response
                WeltaLin.ClientModels.TradeInfo responseTradeInfo = ScriptableObject.CreateInstance<WeltaLin.ClientModels.TradeInfo>();
                // FsmObject.Value takes a UnityEngine.Object, so the plain PlayFab trade model is
                // stored inside a new TradeInfo instance, created on each success.
                responseTradeInfo.tradeInfo = result.Trade;
                tradeInfo.Value = responseTradeInfo;

                if (log) { Debug.Log("PVUELog - Opening Trade was successful (Client)!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // Errors are logged whatever the log flag says, unlike the success message. This
                // path never calls Finish, so leaving the state depends on errorEvent triggering a
                // transition.
                Debug.Log("PVUELog - There was an error Opening Trade (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
