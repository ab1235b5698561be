/*
 * Copies the fields of one stored trade into separate PlayMaker variables so a state machine can
 * read them. OnEnter unwraps the PlayFab TradeInfo held inside the WeltaLin wrapper found in the
 * tradeInfo variable. It writes every response field in a single pass and then calls Finish, so
 * the work happens once per entry into the state. Id lists become arrays, while timestamps and the
 * status become text, and nothing is sent over the network.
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
	[Tooltip("Retrieves the Trade Info properties.")]
	public class PVUEActionsClientGetTradeInfoProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")]
			
		[RequiredField][UIHint(UIHint.Variable)][Tooltip("The Trade Info. (NOTE: Should only be a stored Trade Info; will only use the first index)")][ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
		public FsmObject tradeInfo;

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

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The as cast yields null for any object that is not the wrapper type, so the variable
			// must already hold one, such as the one stored by the FromIndex action.
			TradeInfo info = tradeInfo.Value as TradeInfo;
			PlayFab.ClientModels.TradeInfo ccTradeInfo = info.tradeInfo;

			// The status is written as its enum name, and if it is a nullable with no value,
			// ToString gives an empty string.
			status.Value = ccTradeInfo.Status.ToString ();
			tradeID.Value = ccTradeInfo.TradeId;
			offeringPlayerID.Value = ccTradeInfo.OfferingPlayerId;

			// A missing offered or requested id list becomes an empty array.
			offeredInventoryInstanceIds.Values = ccTradeInfo.OfferedInventoryInstanceIds != null ? ccTradeInfo.OfferedInventoryInstanceIds.ToArray() : new object[0];
			offeredCatalogItemIds.Values = ccTradeInfo.OfferedCatalogItemIds != null ? ccTradeInfo.OfferedCatalogItemIds.ToArray() : new object[0];
			requestedCatalogItemIds.Values = ccTradeInfo.RequestedCatalogItemIds != null ? ccTradeInfo.RequestedCatalogItemIds.ToArray () : new object[0];
			allowedPlayerIds.Values = ccTradeInfo.AllowedPlayerIds != null ? ccTradeInfo.AllowedPlayerIds.ToArray () : new object[0];

			// Unlike the id lists, a missing accepting player is copied as it is, so this string
			// stays null until someone accepts the trade.
			acceptedPlayerID.Value = ccTradeInfo.AcceptedPlayerId;
			acceptedInventoryInstanceIds.Values = ccTradeInfo.AcceptedInventoryInstanceIds != null ? ccTradeInfo.AcceptedInventoryInstanceIds.ToArray () : new object[0];

			// Timestamps become text in the current culture's date format, so the same moment can
			// read differently on machines with other regional settings. An unset nullable time
			// becomes an empty string.
			openedAt.Value = ccTradeInfo.OpenedAt.ToString ();
			filledAt.Value = ccTradeInfo.FilledAt.ToString ();
			cancelledAt.Value = ccTradeInfo.CancelledAt.ToString ();
			invalidatedAt.Value = ccTradeInfo.InvalidatedAt.ToString ();

			// Finish marks the action done right after the copy, so the state can move on in the
			// same frame.
			Finish ();
		}
	}
}
