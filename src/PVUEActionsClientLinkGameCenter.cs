/*
 * Links a Game Center identifier, read from gameCenterID when the state is entered, to the current
 * player's PlayFab account. The reply drives the state machine: a successful one calls Finish,
 * while a failed one writes the error code's name into error and sends errorEvent without
 * finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Game Center account associated with the provided Game Center ID to the user's PlayFab account.")]
	public class PVUEActionsClientLinkGameCenter : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Game Center identifier for the player account to be linked.")]
		public FsmString gameCenterID;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			var request = new LinkGameCenterAccountRequest()
			{
				GameCenterId = gameCenterID.Value
			};

			PlayFabClientAPI.LinkGameCenterAccount(request, (LinkGameCenterAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking GameCenter ID was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				// The failure is always written to the console; the log flag only gates the
				// success message.
				Debug.Log("PVUELog - There was an error Linking GameCenter ID (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
