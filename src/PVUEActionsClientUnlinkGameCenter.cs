/*
 * Unlinks the Game Center account from the signed-in PlayFab player; the request carries no
 * fields, so the only inputs are the error variable, the log flag and errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Unlinks the related Game Center account from the user's PlayFab account.")]
	public class PVUEActionsClientUnlinkGameCenter : FsmStateAction
	{
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			var request = new UnlinkGameCenterAccountRequest()
			{

			};

			// The reply arrives later through one of the callbacks: success logs if log is set and
			// calls Finish, while failure always logs, records the error code name and fires
			// errorEvent.
			PlayFabClientAPI.UnlinkGameCenterAccount(request, (UnlinkGameCenterAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Unlinking GameCenter was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Unlinking GameCenter (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
