/*
 * Sends a Windows Store XML receipt, catalog version and price details to PlayFab for validation.
 * OnEnter builds the request, casting the price to an unsigned value, and starts the asynchronous
 * call. Success optionally logs and finishes the action without storing anything from the result.
 * Failure logs the error, writes it to error and fires errorEvent instead of finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Validates with Windows that the receipt for an Windows App Store in-app purchase is valid and that it matches the purchased catalog item.")]
	#endregion
	#region Action
	public class PVUEActionsClientValidateWindowStoreReceipt : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		/// <summary>
		/// Marked required in the inspector, and sent as is alongside the receipt.
		/// </summary>
		[ActionSection("Request Properties")]
		#region CatalogVersion
		[RequiredField()]
		[Tooltip("Catalog version to use when granting receipt item. If null, defaults to primary catalog.")]
		public FsmString catalogVersion;
		#endregion
		#region CurrencyCode
		[Tooltip("Currency used for the purchase.")]
		public FsmString currencyCode;
		#endregion
		#region PurchasePrice
		/// <summary>
		/// Converted with a plain (uint) cast in OnEnter, so a value of 0 or more is sent
		/// unchanged, e.g. 299 as 299u; no sign check is made before the cast.
		/// </summary>
		[Tooltip("Amount of the stated currency paid for the object.")]
		public FsmInt purchasePrice;
		#endregion
		#region Receipt
		[RequiredField()]
		[Tooltip("XML Receipt returned by the Windows App Store in-app purchase API.")]
		public FsmString receipt;
		#endregion
		#endregion
		#region Non-Required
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
		/// All four request values are read once, when the state is entered.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.ValidateWindowsReceiptRequest req = new PlayFab.ClientModels.ValidateWindowsReceiptRequest
			{
				CatalogVersion = catalogVersion.Value,
				Receipt = receipt.Value,
				CurrencyCode = currencyCode.Value,
				PurchasePrice = (uint)purchasePrice.Value
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.ValidateWindowsStoreReceipt(req, result => 
				{
					// This flag controls only the success message.
					if (log) 
					{ 
						Debug.Log("PVUELog - Validating Window Store Receipt was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Error messages are logged even when log is false.
					Debug.Log("PVUELog - There was an error Validating Window Store Receipt (Client)! The error is: '" + errorCall.Error + "'!");
					// Stored before errorEvent is fired, so the state reached through that event
					// can read it.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
