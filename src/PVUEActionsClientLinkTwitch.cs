/*
 * Links a Twitch account to the signed-in PlayFab player, sending the access token and the
 * forceLink flag in one request from OnEnter. The success callback finishes the action. The error
 * callback stores the error code name in error and fires errorEvent, leaving the action
 * unfinished.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Twitch account associated with the token to the user's PlayFab account.")]
	public class PVUEActionsClientLinkTwitch : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Valid token issued by Twitch.")]
		public FsmString accessToken;

		[Tooltip("If another user is already linked to the account, unlink the other user and re-link.")]
		public bool forceLink;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// forceLink is a plain bool rather than an Fsm variable, so it is fixed per action
			// instance in the editor.
			var request = new LinkTwitchAccountRequest()
			{
				AccessToken = accessToken.Value,
				ForceLink = forceLink
			};

			PlayFabClientAPI.LinkTwitch(request, (LinkTwitchAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking Twitch was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking Twitch (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
