/*
 * A PlayMaker state action that signs a player in to PlayFab with a username and password. OnEnter
 * sets the global PlayFab title ID, sends a LoginWithPlayFabRequest and returns at once, and the
 * outputs are written later by the callbacks. Success fills the id, ticket, settings and
 * login-time variables and fires the new-account or existing-account event before finishing.
 * Failure stores the error code and fires the error event.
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
	[Tooltip("Signs the user into the PlayFab account using user name.")]
	public class PVUEActionsClientLoginWithPlayFab : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		[RequiredField]
		[Tooltip("PlayFab username for the account.")]
		public FsmString userName;

		/// <summary>
		/// The 6-30 character range in the tooltip is not checked here; the value is sent as
		/// entered.
		/// </summary>
		[RequiredField]
		[Tooltip("Password for the PlayFab account (6-30 characters).")]
		public FsmString password;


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
		/// This is a plain bool set in the inspector that gates only the success messages.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public PVUEActionsClientLoginWithPlayFab() {}

		public override void OnEnter()
		{
			// The static PlayFabSettings.TitleId is overwritten on every entry, as well as being
			// set on the request.
			PlayFabSettings.TitleId = titleID.Value;
			// Only the title, username and password are sent. This action sets no CreateAccount
			// flag and requests no combined info.
			var request = new LoginWithPlayFabRequest
			{
				TitleId = titleID.Value,
				Username = userName.Value,
				Password = password.Value
			};

			PlayFabClientAPI.LoginWithPlayFab(request, (result) => {
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				// SettingsForUser is dereferenced directly, so the response must include user
				// settings.
				userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
				userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
				// This is formatted with the default, culture-dependent ToString.
				lastLoginTime.Value = result.LastLoginTime.ToString();

				if (log == true) {
					Debug.Log("PVUELog - Logging In With Playfab was successful (Client)!");
				}

				// The NewlyCreated flag picks exactly one of the two events, and Finish follows
				// either one.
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
				// This is always logged. The error variable holds the error code's name, and the
				// error path fires errorEvent without calling Finish.
				Debug.Log("PVUELog - There was an error Logging In With Playfab (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
