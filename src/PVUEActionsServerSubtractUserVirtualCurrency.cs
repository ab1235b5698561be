/*
 * Subtracts an amount of one named virtual currency from a player's balance through the server API
 * and copies the server's report back into FSM variables. The three required inputs go straight
 * into the request. On success the echoed player ID, currency name, applied change and resulting
 * balance are written before Finish. On failure the error text is stored and errorEvent fires,
 * with the action left unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]

	public class PVUEActionsServerSubtractUserVirtualCurrency : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Name of the virtual currency which is to be decremented.")]
		public FsmString virtualCurrency;
		[RequiredField]
		[Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
		public FsmInt amount;

		[ActionSection("Response Properties")]

		[Tooltip("User currency was subtracted from. (Read Only)")]
		public FsmString playfabIDResponse;
		[Tooltip("Name of the virtual currency which was modified. (Read Only)")]
		public FsmString virtualCurrencyModified;
		[Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
		public FsmInt balanceChange;
		[Tooltip("Balance of the virtual currency after modification. (Read Only)")]
		public FsmInt balance;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		

		public override void OnEnter()
		{
			// amount is sent as entered, with no sign or range check here; a rejected request
			// arrives in the failure callback.
			var request = new SubtractUserVirtualCurrencyRequest
			{
				PlayFabId = playfabID.Value,
				VirtualCurrency = virtualCurrency.Value,
				Amount = amount.Value
			};

			PlayFabServerAPI.SubtractUserVirtualCurrency(request, result =>
			{
				playfabIDResponse.Value = result.PlayFabId;
				virtualCurrencyModified.Value = result.VirtualCurrency;
				// balanceChange and balance are taken from the response rather than computed from
				// amount and the old balance, so they show what the server recorded.
				balanceChange.Value = result.BalanceChange;
				balance.Value = result.Balance;


				if (log == true)
				{
					Debug.Log("PVUELog - Subtracting User Virtual Currency was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
