/*
 * Sends an App Store receipt and optional price details to PlayFab through the iOS receipt
 * validation call. OnEnter builds the request and starts the asynchronous call, and the state
 * waits for a callback. On success the action optionally logs and then finishes, keeping nothing
 * from the result. On failure it logs the error, stores it and fires errorEvent without finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Restores all in-app purchases based on the given refresh receipt.")]
	#endregion
	#region Action
	public class PVUEActionsClientValidateIOSReceipt : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		[ActionSection("Request Properties")]
		#region ReceiptData
		[RequiredField()]
		[Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
		public FsmString receiptData;
		#endregion
		#endregion
		#region Non-Required
		#region CurrencyCode
		[Tooltip("Currency used for the purchase.")]
		public FsmString currencyCode;
		#endregion
		#region PurchasePrice
		/// <summary>
		/// Passed as the variable's int value directly, unlike the Google Play and Windows actions,
		/// which convert the price to an unsigned type first.
		/// </summary>
		[Tooltip("Amount of the stated currency paid for the object.")]
		public FsmInt purchasePrice;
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
		/// The receipt, currency and price are read once when the state is entered, so later
		/// changes to these variables do not reach a request already in flight.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.ValidateIOSReceiptRequest req = new PlayFab.ClientModels.ValidateIOSReceiptRequest
			{
				ReceiptData = receiptData.Value,
				CurrencyCode = currencyCode.Value,
				PurchasePrice = purchasePrice.Value
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.ValidateIOSReceipt(req, result => 
				{
					// Only the success message depends on this flag.
					if (log) 
					{ 
						Debug.Log("PVUELog - Validating iOS Receipt was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Logged whatever log is set to.
					Debug.Log("PVUELog - There was an error Validating iOS Receipt (Client)! The error is: '" + errorCall.Error + "'!");
					// Written before the event is sent, so the next state can read the message.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
