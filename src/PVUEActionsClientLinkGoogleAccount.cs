/*
 * Links a Google account to the signed-in PlayFab player by sending the server auth code from
 * serverAuthCode, with forceLink passed through unchanged. The request is built and sent in
 * OnEnter. The success callback finishes the action, and the error callback copies the error code
 * name into error and raises errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the currently signed-in user account to the Google account specified by the Google account access token (developers.google.com/android/reference/com/google/android/gms/auth/GoogleAuthUtil#public-methods).")]
	public class PVUEActionsClientLinkGoogleAccount : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique token (developers.google.com/android/reference/com/google/android/gms/auth/GoogleAuthUtil#public-methods) from Google Play for the user.")]
		public FsmString serverAuthCode;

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
			// The value is read from the FsmString when the state is entered, so later changes to
			// the variable do not affect this request.
			var request = new LinkGoogleAccountRequest()
			{
				ServerAuthCode = serverAuthCode.Value,
				ForceLink = forceLink,
			};

			PlayFabClientAPI.LinkGoogleAccount(request, (LinkGoogleAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking Google Account was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking Google Account (Client)! The error is: '" + errorCall.Error + "'!");

				// The stored text is the enum name of the error code, not the server's message.
				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
