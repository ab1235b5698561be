/*
 * Unlinks the Facebook account from the signed-in PlayFab player using an empty request, so the
 * action has no request fields. Success finishes the action with an optional log line; failure
 * stores the error code name in error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Unlinks the related Facebook account from the user's PlayFab account.")]
	public class PVUEActionsClientUnlinkFacebookAccount : FsmStateAction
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
			var request = new UnlinkFacebookAccountRequest()
			{

			};

			// Finish is called only from the success callback, so a failed call leaves the state
			// to errorEvent's transition.
			PlayFabClientAPI.UnlinkFacebookAccount(request, (UnlinkFacebookAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Unlinking Facebook Account was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Unlinking Facebook Account (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
