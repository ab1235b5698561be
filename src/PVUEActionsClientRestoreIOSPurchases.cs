/*
 * Asks PlayFab to restore the player's iOS in-app purchases from a receipt string. OnEnter sends
 * the request and the state waits for a callback. Success only optionally logs and then finishes
 * the action, since nothing from the result is stored. Failure logs the error, stores it in error
 * and fires errorEvent without finishing.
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
	public class PVUEActionsClientRestoreIOSPurchases : FsmStateAction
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
		/// The receipt is the only request value. Because the result is not read, a successful
		/// restore is visible to the FSM only as this action finishing.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.RestoreIOSPurchasesRequest req = new PlayFab.ClientModels.RestoreIOSPurchasesRequest
			{
				ReceiptData = receiptData.Value,
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.RestoreIOSPurchases(req, result => 
				{
					// This flag controls only the success message.
					if (log) 
					{ 
						Debug.Log("PVUELog - Restoring iOS Purchases was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Error messages are written to the log even when log is false.
					Debug.Log("PVUELog - There was an error Restoring iOS Purchases (Client)! The error is: '" + errorCall.Error + "'!");
					// Stored before errorEvent is fired, so the state reached through that event
					// can show or inspect the message.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
