/*
 * Sends a Google Play receipt JSON, its signature and optional price details to PlayFab for
 * validation. OnEnter builds the request, converting the price to an unsigned value, then starts
 * the asynchronous call. Success optionally logs and finishes the action without storing anything
 * from the result. Failure logs the error, stores it in error and fires errorEvent instead of
 * finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Validates a Google Play purchase and gives the corresponding item to the player.")]
	#endregion
	#region Action
	public class PVUEActionsClientValidateGooglePlayPurchase : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		[ActionSection("Request Properties")]
		#region ReceiptJson
		[RequiredField()]
		[Tooltip("Original JSON string returned by the Google Play IAB API..")]
		public FsmString receiptJson;
		#endregion
		#region Signature
		[RequiredField()]
		[Tooltip("Signature returned by the Google Play IAB API..")]
		public FsmString signature;
		#endregion
		#endregion
		#region Non-Required
		#region CurrencyCode
		[Tooltip("Currency used for the purchase.")]
		public FsmString currencyCode;
		#endregion
		#region PurchasePrice
		/// <summary>
		/// Must be zero or more. Convert.ToUInt32 turns 499 into 499u but throws OverflowException
		/// for -1, and that throw happens in OnEnter before any request is made, so neither
		/// callback runs.
		/// </summary>
		[Tooltip("Amount of the stated currency paid for the object.")]
		public FsmInt purchasePrice;
		#endregion
		#endregion
		#endregion
		#region 2. Response
		#region 2.1 Response Properties
		#region 2.2 Miscellaneous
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
		#endregion
		#endregion
		#region OnEnter
		/// <summary>
		/// The receipt JSON and signature are sent exactly as entered; only the price goes through
		/// a conversion.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.ValidateGooglePlayPurchaseRequest req = new PlayFab.ClientModels.ValidateGooglePlayPurchaseRequest
			{
				ReceiptJson = receiptJson.Value,
				Signature = signature.Value,
				CurrencyCode = currencyCode.Value,
				PurchasePrice = System.Convert.ToUInt32(purchasePrice.Value)
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.ValidateGooglePlayPurchase(req, result => 
				{
					// This flag affects only the success message.
					if (log) 
					{ 
						Debug.Log("PVUELog - Validating Google Play Purchase was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Errors are logged even with log turned off.
					Debug.Log("PVUELog - There was an error Validating Google Play Purchase (Client)! The error is: '" + errorCall.Error + "'!");
					// The error is stored before errorEvent, so the handling state can read it.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
