/*
 * Sets a player's secret through PlayFabServerAPI.SetPlayerSecret when the PlayMaker state is
 * entered. The secret and PlayFab id are copied from their FsmString inputs into one request. The
 * success callback logs when log is on and finishes the action. The failure callback logs, stores
 * the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Sets the player's secret if it is not already set. Player secrets are used to sign API requests. To reset a player's secret use the Admin or Server API method SetPlayerSecret.")]
	public class PVUEActionsServerSetPlayerSecret : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Player secret that is used to verify API request signatures (Enterprise Only).")]
		public FsmString playerSecret;
		[RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabId; 

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;
		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerSetPlayerSecret ()
		{
		}

		public override void OnEnter ()
		{
			// Both values are taken as they stand at entry. Neither log line in this action writes
			// the secret or the id, only whether the call succeeded or which error came back.
			SetPlayerSecretRequest request = new SetPlayerSecretRequest { 
				PlayerSecret = playerSecret.Value,
				PlayFabId = playfabId.Value 
			};
			PlayFabServerAPI.SetPlayerSecret (request, result =>
			{
				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Setting Player Secret was successful (Server)!");
				}
				// Success gives no data to store, so finishing is the only visible result.
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Setting Player Secret (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// The failure path fires errorEvent without calling Finish, so the outcome is
				// decided by that event's transition.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
