/*
 * Sends an Amazon App Store receipt id, user id and optional price details to PlayFab for
 * validation. OnEnter builds the request and starts the asynchronous call, and the state stays
 * active until a callback runs. On success nothing from the result is stored; the action
 * optionally logs and then finishes. On failure the error text goes to the error variable and
 * errorEvent is fired instead of finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Validates with Amazon that the receipt for an Amazon App Store in-app purchase is valid and that it matches the purchased catalog item.")]
	#endregion
	#region Action
	public class PVUEActionsClientValidateAmazonIAPReceipt : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		[ActionSection("Request Properties")]
		#region ReceiptId
		[RequiredField()]
		[Tooltip("ReceiptId returned by the Amazon App Store in-app purchase API.")]
		public FsmString receiptID;
		#endregion
		#region UserId
		[RequiredField()]
		[Tooltip("AmazonId of the user making the purchase as returned by the Amazon App Store in-app purchase API.")]
		public FsmString userID;
		#endregion
		#endregion
		#region Non-Required
		#region CurrencyCode
		[Tooltip("Currency used for the purchase.")]
		public FsmString currencyCode;
		#endregion
		#region PurchasePrice
		/// <summary>
		/// Sent as the variable's int value, with no conversion.
		/// </summary>
		[Tooltip("Amount of the stated currency paid for the object.")]
		public FsmInt purchasePrice;
		#endregion
		#region CatalogVersion
		/// <summary>
		/// Passed through as is; this action does not replace an empty value with a default.
		/// </summary>
		[Tooltip("Catalog version to use when granting receipt item. If null, defaults to primary catalog.")]
		public FsmString catalogVersion;
		#endregion
		#endregion
		#endregion
		#region 1.2 Response Properties
		#endregion
		#region 1.3 Miscellaneous
		[ActionSection("Miscellaneous Properties")]
		#region Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#region errorEvent
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		#endregion
		#endregion
		#endregion
		#region OnEnter
		/// <summary>
		/// Required and optional fields are copied alike, so an optional field left unset still
		/// contributes whatever its Value returns.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.ValidateAmazonReceiptRequest req = new PlayFab.ClientModels.ValidateAmazonReceiptRequest
			{
				ReceiptId = receiptID.Value,
				UserId = userID.Value,
				CurrencyCode = currencyCode.Value,
				PurchasePrice = purchasePrice.Value,
				CatalogVersion = catalogVersion.Value
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.ValidateAmazonIAPReceipt(req, result => 
				{
					// The success path runs only after the service has answered, never during
					// OnEnter itself.
					if (log) 
					{ 
						Debug.Log("PVUELog - Validating Amazon IAP Receipt was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// This error message is logged whatever log is set to.
					Debug.Log("PVUELog - There was an error Validating Amazon IAP Receipt (Client)! The error is: '" + errorCall.Error + "'!");
					// Set before the event fires, so the state entered through errorEvent can read
					// the failure.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
