/*
 * A PlayMaker state action that signs a player in to PlayFab with a Steam authentication ticket,
 * optionally creating the account. OnEnter sets the global PlayFab title ID, builds a
 * LoginWithSteamRequest from the title, ticket and create flag, and starts the asynchronous call.
 * The success callback fills the id, ticket, settings and login-time variables, fires either the
 * new-account or existing-account event and finishes. The error callback records the error code
 * and fires the error event.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user in using a Steam authentication ticket.")]
	public class PVUEActionsClientLoginWithSteam : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		/// <summary>
		/// The ticket is sent exactly as given. The action does no conversion of Steam's byte
		/// array, so the string must already be in the form the tooltip describes.
		/// </summary>
		[RequiredField]
		[Tooltip("Authentication token for the user, returned as a byte array from Steam, and converted to a string (for example, the byte 0x08 should become '08').")]
		public FsmString steamTicket;

		/// <summary>
		/// This is copied into the request's CreateAccount through .Value, so it can be bound to an
		/// FSM variable.
		/// </summary>
		[Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
		public FsmBool createAccount;


		[ActionSection("Response Properties")]
		[Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
		public FsmString sessionTicket;

		[Tooltip("Player's unique PlayFabId. (Read Only)")]
		public FsmString playFabId;

		[Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]
		public FsmString lastLoginTime;

		[Tooltip("Boolean for whether this player is eligible for gathering device info. (Read Only)")]
		public FsmBool userSettingsGatherDeviceInfo;

		[Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
		public FsmBool userSettingsNeedsAttribution;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		/// <summary>
		/// This is a plain bool set in the inspector; errors are logged even when it is off.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public PVUEActionsClientLoginWithSteam() { }

		public override void OnEnter()
		{
			// The shared static title ID is set before the call, in addition to the TitleId on the
			// request.
			PlayFabSettings.TitleId = titleID.Value;
			var request = new LoginWithSteamRequest
			{
				TitleId = titleID.Value,
				SteamTicket = steamTicket.Value,
				CreateAccount = createAccount.Value
			};

			PlayFabClientAPI.LoginWithSteam(request, (result) => {
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				// SettingsForUser has no null check here, so the response is expected to include
				// it.
				userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
				userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
				// The default ToString makes the stored text culture-dependent.
				lastLoginTime.Value = result.LastLoginTime.ToString();

				if (log == true) {
					Debug.Log("PVUELog - Logging In With Steam was successful (Client)!");
				}

				// Exactly one of newAccount or existingAccount fires, and Finish runs afterwards
				// in both branches.
				if (result.NewlyCreated == true) {
					if (log == true) {
						Debug.Log("PVUELog - This is a new account!");
					}
					Fsm.Event(newAccount);
				} else {
					if (log == true) {
						Debug.Log("PVUELog - This is an existing account!");
					}
					Fsm.Event(existingAccount);
				}

				Finish();
			},
			(errorCall) =>
			{
				// This message is always written. The error variable gets the error code's name,
				// and the action is not finished on this path.
				Debug.Log("PVUELog - There was an error Logging In With Steam (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
