/*
 * Sends the Facebook access token held in a PlayMaker string variable to PlayFab as a link request
 * for the signed-in player when the state is entered. Success finishes the action, with a log line
 * if log is set. Failure stores the error code name in error and fires errorEvent instead of
 * finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Facebook account associated with the provided Facebook access token to the user's PlayFab account.")]
	public class PVUEActionsClientLinkFacebookAccount : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier from Facebook for the user.")]
		public FsmString accessToken;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			var request = new LinkFacebookAccountRequest()
			{
				AccessToken = accessToken.Value
			};

			// The call is asynchronous, so OnEnter returns at once and the state stays on this
			// action until one of the two callbacks runs.
			PlayFabClientAPI.LinkFacebookAccount(request, (LinkFacebookAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking Facebook Account was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking Facebook Account (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
