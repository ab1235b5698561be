/*
 * Reads one trade, chosen by index, out of an array of stored trades and spreads its fields over
 * separate PlayMaker variables. OnEnter picks the element and unwraps the inner PlayFab TradeInfo.
 * It fills every response variable in one pass, hands the chosen wrapper back through
 * storeTradeInfo, and then finishes. The stored wrapper can be passed to the single-trade action
 * to read the same fields again without the array.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Ecosystem.Utils;

using PlayFab;

using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Trade Info properties using given index.")]
	public class PVUEActionsClientGetTradeInfoPropertiesFromIndex : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField][UIHint(UIHint.Variable)][Tooltip("Array of User Data Records.")][ArrayEditor(typeof(TradeInfo),"",0,0,65536)]
		public FsmArray tradeInfos;
		[Tooltip("The index of the item requested from the Trade Info.")]
		public FsmInt index;

		[ActionSection ("Response Properties")]

		[Tooltip("Describes the current state of this trade. (Read Only)")]
		public FsmString status;
		[Tooltip("The identifier for this trade. (Read Only)")]
		public FsmString tradeID;
		[Tooltip("The PlayFabId for the offering player. (Read Only)")]
		public FsmString offeringPlayerID;
		[Tooltip("The itemInstance Ids that are being offered. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray offeredInventoryInstanceIds;
		[Tooltip("The catalogItem Ids of the item instances being offered. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray offeredCatalogItemIds;
		[Tooltip("The catalogItem Ids requested in exchange. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray requestedCatalogItemIds;
		[Tooltip("An optional list of players allowed to complete this trade. If null, anybody can complete the trade. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray allowedPlayerIds;
		[Tooltip("The PlayFab ID of the player who accepted the trade. If null, no one has accepted the trade. (Read Only)")]
		public FsmString acceptedPlayerID;
		[Tooltip("Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray acceptedInventoryInstanceIds;
		[Tooltip("The UTC time when this trade was created. (Read Only)")]
		public FsmString openedAt;
		[Tooltip("If set, The UTC time when this trade was fulfilled. (Read Only)")]
		public FsmString filledAt;
		[Tooltip("If set, The UTC time when this trade was canceled. (Read Only)")]
		public FsmString cancelledAt;
		[Tooltip("If set, The UTC time when this trade was made invalid. (Read Only)")]
		public FsmString invalidatedAt;

		[UIHint(UIHint.Variable)][Tooltip("Store the current Trade Info. Only the current index is stored in this array.")][ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
		public FsmObject storeTradeInfo;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			object[] miscObj = tradeInfos.Values;
			// Elements come back as plain objects. The as cast needs each one to be a TradeInfo
			// wrapper, or info becomes null and the next line cannot read through it.
			TradeInfo info = miscObj[index.Value] as TradeInfo;
			PlayFab.ClientModels.TradeInfo ccTradeInfo = info.tradeInfo;

			status.Value = ccTradeInfo.Status.ToString ();
			tradeID.Value = ccTradeInfo.TradeId;
			offeringPlayerID.Value = ccTradeInfo.OfferingPlayerId;

			// Each missing list becomes an empty array, and a present list is copied with its
			// elements in the same order.
			offeredInventoryInstanceIds.Values = ccTradeInfo.OfferedInventoryInstanceIds != null ? ccTradeInfo.OfferedInventoryInstanceIds.ToArray() : new object[0];
			offeredCatalogItemIds.Values = ccTradeInfo.OfferedCatalogItemIds != null ? ccTradeInfo.OfferedCatalogItemIds.ToArray() : new object[0];
			requestedCatalogItemIds.Values = ccTradeInfo.RequestedCatalogItemIds != null ? ccTradeInfo.RequestedCatalogItemIds.ToArray () : new object[0];
			allowedPlayerIds.Values = ccTradeInfo.AllowedPlayerIds != null ? ccTradeInfo.AllowedPlayerIds.ToArray () : new object[0];

			// A null accepting player is passed through unchanged, so this string stays null for
			// trades nobody has accepted.
			acceptedPlayerID.Value = ccTradeInfo.AcceptedPlayerId;
			acceptedInventoryInstanceIds.Values = ccTradeInfo.AcceptedInventoryInstanceIds != null ? ccTradeInfo.AcceptedInventoryInstanceIds.ToArray () : new object[0];

			// Times become text in the current culture's date format, and unset nullable times
			// become empty strings.
			openedAt.Value = ccTradeInfo.OpenedAt.ToString ();
			filledAt.Value = ccTradeInfo.FilledAt.ToString ();
			cancelledAt.Value = ccTradeInfo.CancelledAt.ToString ();
			invalidatedAt.Value = ccTradeInfo.InvalidatedAt.ToString ();

			// This is written only after every field has been filled, so it changes only when the
			// whole read got this far.
			storeTradeInfo.Value = info;

			Finish ();
		}
	}
}
