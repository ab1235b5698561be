/*
 * Asks PlayFab to send a password recovery email for the given address under the given title ID,
 * both taken from the action's fields when the state is entered. Success finishes the action.
 * Failure logs the error code and its message, stores the code name in error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Forces an email to be sent to the registered email address for the user's account, with a link allowing the user to change the password.")]
	public class PVUEActionsClientSendAccountRecoveryEmail : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("User email address attached to their account.")]
		public FsmString email;

		[RequiredField]
		[Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
		public FsmString titleID;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The title ID is taken from the field as entered, not filled in automatically here.
			var request = new SendAccountRecoveryEmailRequest()
			{
				Email = email.Value,
				TitleId = titleID.Value
			};

			PlayFabClientAPI.SendAccountRecoveryEmail(request, (SendAccountRecoveryEmailResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Sending Account Recovery Email was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				// This log line also includes ErrorMessage, the server's text, but only the code
				// name reaches the error variable.
				Debug.Log("PVUELog - There was an error Sending Account Recovery Email (Client)! The error is: '" + errorCall.Error + "' with description '" + errorCall.ErrorMessage + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
