/*
 * Links a Steam account to the current PlayFab player by sending the ticket string from
 * steamTicket as is, when the state is entered. Success finishes the action, with a console line
 * if log is set. Failure writes the error code name to error and raises errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Steam account associated with the provided Steam authentication ticket to the user's PlayFab account.")]
	public class PVUEActionsClientLinkSteam : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Authentication token for the user, returned as a byte array from Steam, and converted to a string (for example, the byte 0x08 should become '08').")]
		public FsmString steamTicket;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The ticket is not converted here; steamTicket must already hold the text form
			// described in its tooltip.
			var request = new LinkSteamAccountRequest()
			{
				SteamTicket = steamTicket.Value
			};

			PlayFabClientAPI.LinkSteamAccount(request, (LinkSteamAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking Steam was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking Steam (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
