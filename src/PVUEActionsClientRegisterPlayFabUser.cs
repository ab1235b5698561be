/*
 * A PlayMaker state action that creates a new PlayFab account through the client API. It first
 * writes the title ID into the global PlayFabSettings and then also sends it in the request. On
 * success the new PlayFabId, session ticket, username and the two user settings flags go into FSM
 * variables and the action finishes. On failure the error text is stored and errorEvent is sent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Registers a new Playfab user account. You must supply either a username or an email address.")]
	public class PVUEActionsClientRegisterPlayFabUser : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		[Tooltip("PlayFab username for the account.")]
		public FsmString userName;

		[Tooltip("User email address attached to their account.")]
		public FsmString email;

		[RequiredField]
		[Tooltip("Password for the PlayFab account (6-30 characters).")]
		public FsmString password;

		[Tooltip("An optional parameter for setting the display name for this title.")]
		public FsmString displayName;

        [ActionSection("Response Properties")]

		[Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playFabId;

		[Tooltip("PlayFab unique user name. (Read Only)")]
		public FsmString userNameResponse;

		[Tooltip("Boolean for whether this player is eligible for gathering device info. (Read Only)")]
		public FsmBool userSettingsGatherDeviceInfo;
        
		[Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
        public FsmBool userSettingsNeedsAttribution;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

		/// <summary>
		/// Defaults to true, so the request requires both username and email unless this is cleared
		/// in the action.
		/// </summary>
		[Tooltip("An optional parameter that specifies whether both the username and email parameters are required. If true, both parameters are required; if false, the user must supply either the username or email parameter. The default value is true.")]
		public bool requireUserAndEmail = true;

		public override void OnEnter()
		{
			// This global setting stays in place after the action ends, so later PlayFab calls
			// from other actions use this title ID too.
			PlayFabSettings.TitleId = titleID.Value;

			var request = new RegisterPlayFabUserRequest
			{
				TitleId = titleID.Value,
				Username = userName.Value,
				Email = email.Value,
				Password = password.Value,
				RequireBothUsernameAndEmail = requireUserAndEmail,
				DisplayName = displayName.Value
			};

			PlayFabClientAPI.RegisterPlayFabUser(request, (result) => {
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				// Both flags come from the SettingsForUser object returned with the result.
				userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
				userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
				userNameResponse.Value = result.Username;

				if (log == true)
				{
					Debug.Log("PVUELog - Registering Playfab User was successful (Client)!");
				}
                Finish();
			},
            (errorCall) => {
				// Logged even when log is off; the state is left through errorEvent rather than
				// Finish.
				Debug.Log("PVUELog - There was an error Registering Playfab User (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
