/*
 * A PlayMaker state action that asks PlayFab to add an amount to one of the player's virtual
 * currencies, then copies the reply into FSM variables. OnEnter builds the request from the two
 * request fields and passes it to PlayFabClientAPI with a success callback and an error callback.
 * On success, the four response fields are filled and Finish ends the action. On failure, the
 * error text is stored and errorEvent is sent, with no Finish call.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Increments the user's balance of the specified virtual currency by the stated amount.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Increments the user's balance of the specified virtual currency by the stated amount.")]
	public class PVUEActionsClientAddUserVirtualCurrency : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("Name of the virtual currency which is to be incremented.")]
		public FsmString virtualCurrency;
		
		[RequiredField, Tooltip("Amount to be added to the user balance of the specified virtual currency.")]
		public FsmInt amount;
		[ActionSection("Response Properties")]
		
		[Tooltip("User currency was subtracted from. (Read Only)")]
		public FsmString playfabID;
		
		[Tooltip("Name of the virtual currency which was modified. (Read Only)")]
		public FsmString virtualCurrencyResponse;
		
		[Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
		public FsmInt balanceChange;
		
		[Tooltip("Balance of the virtual currency after modification. (Read Only)")]
		public FsmInt balance;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		public override void OnEnter()
		{
			// Both values are read once, at state entry, so later changes to the variables do not
			// alter this request.
			var request = new AddUserVirtualCurrencyRequest
			{
				VirtualCurrency = virtualCurrency.Value,
				Amount = amount.Value
			};

			PlayFabClientAPI.AddUserVirtualCurrency(request, (result) => {
				playfabID.Value = result.PlayFabId;
				virtualCurrencyResponse.Value = result.VirtualCurrency;
				balanceChange.Value = result.BalanceChange;
				// All response fields are written before Finish so that the next state reads
				// filled values.
				balance.Value = result.Balance;
				if (log) UnityEngine.Debug.Log("PVUELog - Adding User Virtual Currency was successful (Client)!");
				Finish();
			}, (errorCall) => {
				// This message is logged even when log is off; only the success message depends on
				// that flag.
				UnityEngine.Debug.Log("PVUELog - There was an error Adding User Virtual Currency (Client)! The error is: '" + errorCall.Error + "'!");
				// Stored before the event is sent so that the state entered through errorEvent can
				// read the error text.
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
