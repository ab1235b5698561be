/*
 * Unpacks a wrapped PlayFab UserAccountInfo held in an FSM object variable into one FSM variable
 * per field. OnEnter unwraps the object and always copies the top-level and title-specific fields.
 * It copies each linked-account block (private info, Facebook, Steam, Game Center, iOS, Android,
 * Kongregate, Twitch, PSN, Google, Xbox, custom ID) only when that block is present. Timestamps
 * and other non-string values are turned into text with ToString. OnEnter makes no network call:
 * it logs on success when log is set and finishes in the same frame.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;


namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
	public class PVUEActionsAdminGetUserAccountInfoProperties : FsmStateAction
	{
		/// <summary>
		/// Input only: OnEnter reads this variable and never writes it.
		/// </summary>
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Flags for which pieces of info to return for the user.")]
		[ObjectType(typeof(WeltaLin.AdminModels.UserAccountInfo))]
		public FsmObject userInfo;


		/// <summary>
		/// The outputs below are written by OnEnter and never read by it.
		/// </summary>
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for the user account. (Read Only)")]
		public FsmString playFabID;
		
		[Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString created;

		[Tooltip("User account name in the PlayFab service. (Read Only)")]
		public FsmString userName;
		
		[Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
		public FsmString titleInfoDisplayName;

		[Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
		public FsmString titleInfoOrigination;
		
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
		public FsmString titleInfoCreated;
		
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
		public FsmString titleInfoFirstLogin;
		
		[Tooltip("Timestamp for the last user login for this title. (Read Only)")]
		public FsmString titleInfoLastLogin;
		
		[Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
		public FsmBool titleInfoIsBanned;
		
		[Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
		public FsmString privateInfoEmail;
		
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
		public FsmString facebookInfoID;
		
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
		public FsmString facebookInfoName;
		
		[Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
		public FsmString steamInfoID;
		
		[Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
		public FsmString steamInfoCountry;
		
		[Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
		public FsmString steamInfoCurrency;
		
		[Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		public FsmString steamInfoActivation;
		
		[Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
		public FsmString gameCenterInfoID;
		
		[Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;
		
		[Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;
		
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;
		
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;

		[Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch ID. (Read Only)")]
		public FsmString twitchID;

		[Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch User Name. (Read Only)")]
		public FsmString twitchUsername;
		
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;
		
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;

		[Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
		public FsmString googleInfoID;

		[Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
		public FsmString googleInfoEmail;

		[Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
		public FsmString googleInfoLocale;

		[Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
		public FsmString googleInfoGender;
		
		[Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
		public FsmString XBOXInfoID;
		
		[Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
		public FsmString customIDInfoID;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		/// <summary>
		/// When true, one Debug.Log line is written after all fields have been copied.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// userInfo must hold a WeltaLin UserAccountInfo. Any other type gives null through
			// "as", and the next line then throws.
			WeltaLin.AdminModels.UserAccountInfo tmp_UserAccountInfoClass = userInfo.Value as WeltaLin.AdminModels.UserAccountInfo;
			// The wrapper's userAccountInfo field carries the PlayFab model; if that field is
			// null, the first property read below throws.
			PlayFab.AdminModels.UserAccountInfo tmp_UserAccountInfoClassInfo = tmp_UserAccountInfoClass.userAccountInfo;
			// String fields such as the id and user name are copied straight across with no
			// conversion.
			playFabID.Value = tmp_UserAccountInfoClassInfo.PlayFabId;
			// DateTime.ToString uses the running thread's culture, so the text of this timestamp
			// and the title timestamps below can differ between machines; parse them with the same
			// culture if they are read back.
			created.Value = tmp_UserAccountInfoClassInfo.Created.ToString();
			userName.Value = tmp_UserAccountInfoClassInfo.Username;
			// TitleInfo is read with no null check, so the account info must include title data or
			// this line throws.
			titleInfoDisplayName.Value = tmp_UserAccountInfoClassInfo.TitleInfo.DisplayName;
			titleInfoOrigination.Value = tmp_UserAccountInfoClassInfo.TitleInfo.Origination.ToString();
			titleInfoCreated.Value = tmp_UserAccountInfoClassInfo.TitleInfo.Created.ToString();
			titleInfoFirstLogin.Value = tmp_UserAccountInfoClassInfo.TitleInfo.FirstLogin.ToString();
			titleInfoLastLogin.Value = tmp_UserAccountInfoClassInfo.TitleInfo.LastLogin.ToString();
			// isBanned is nullable. A missing ban flag is read as not banned.
			titleInfoIsBanned.Value = tmp_UserAccountInfoClassInfo.TitleInfo.isBanned.GetValueOrDefault();
			// From here down, each block is copied only when it is present. An absent block leaves
			// its output variables untouched, so they keep whatever they held before; clear them
			// first if values from an earlier account must not show through. Example: an account
			// with only a custom ID updates customIDInfoID and leaves the Facebook, Steam and
			// other outputs as they were.
			if (tmp_UserAccountInfoClassInfo.PrivateInfo != null) {
				privateInfoEmail.Value = tmp_UserAccountInfoClassInfo.PrivateInfo.Email;
			}
			// Both Facebook outputs come from the same block, so they update together or not at
			// all.
			if (tmp_UserAccountInfoClassInfo.FacebookInfo != null) {
				facebookInfoID.Value = tmp_UserAccountInfoClassInfo.FacebookInfo.FacebookId;
				facebookInfoName.Value = tmp_UserAccountInfoClassInfo.FacebookInfo.FullName;
			}
			// SteamCurrency and SteamActivationStatus are not strings and pass through ToString;
			// the id and country are copied as they are.
			if (tmp_UserAccountInfoClassInfo.SteamInfo != null) {
				steamInfoID.Value = tmp_UserAccountInfoClassInfo.SteamInfo.SteamId;
				steamInfoCountry.Value = tmp_UserAccountInfoClassInfo.SteamInfo.SteamCountry;
				steamInfoCurrency.Value = tmp_UserAccountInfoClassInfo.SteamInfo.SteamCurrency.ToString();
				steamInfoActivation.Value = tmp_UserAccountInfoClassInfo.SteamInfo.SteamActivationStatus.ToString();
			}
			if (tmp_UserAccountInfoClassInfo.GameCenterInfo != null) {
				gameCenterInfoID.Value = tmp_UserAccountInfoClassInfo.GameCenterInfo.GameCenterId;
			}
			// iOS and Android device ids come from separate blocks, so an account linked on only
			// one platform updates only that output.
			if (tmp_UserAccountInfoClassInfo.IosDeviceInfo != null) {
				iOSInfoDeviceID.Value = tmp_UserAccountInfoClassInfo.IosDeviceInfo.IosDeviceId;
			}
			if (tmp_UserAccountInfoClassInfo.AndroidDeviceInfo != null) {
				androidInfoDeviceID.Value = tmp_UserAccountInfoClassInfo.AndroidDeviceInfo.AndroidDeviceId;
			}
			if (tmp_UserAccountInfoClassInfo.KongregateInfo != null) {
				kongregateInfoID.Value = tmp_UserAccountInfoClassInfo.KongregateInfo.KongregateId;
				kongregateInfoName.Value = tmp_UserAccountInfoClassInfo.KongregateInfo.KongregateName;
			}
			if (tmp_UserAccountInfoClassInfo.TwitchInfo != null) {
				twitchID.Value = tmp_UserAccountInfoClassInfo.TwitchInfo.TwitchId;
				twitchUsername.Value = tmp_UserAccountInfoClassInfo.TwitchInfo.TwitchUserName;
			}
			if (tmp_UserAccountInfoClassInfo.PsnInfo != null) {
				PSNInfoAccountID.Value = tmp_UserAccountInfoClassInfo.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = tmp_UserAccountInfoClassInfo.PsnInfo.PsnOnlineId;
			}
			// Gender and locale are written in the opposite order to their field declarations;
			// each goes to its own variable, so the order has no effect.
			if (tmp_UserAccountInfoClassInfo.GoogleInfo != null) {
				googleInfoID.Value = tmp_UserAccountInfoClassInfo.GoogleInfo.GoogleId;
				googleInfoEmail.Value = tmp_UserAccountInfoClassInfo.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = tmp_UserAccountInfoClassInfo.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = tmp_UserAccountInfoClassInfo.GoogleInfo.GoogleLocale;
			}
			// Only the Xbox user id is copied from XboxInfo.
			if (tmp_UserAccountInfoClassInfo.XboxInfo != null) {
				XBOXInfoID.Value = tmp_UserAccountInfoClassInfo.XboxInfo.XboxUserId;
			}
			if (tmp_UserAccountInfoClassInfo.CustomIdInfo != null) {
				customIDInfoID.Value = tmp_UserAccountInfoClassInfo.CustomIdInfo.CustomId;
			}
			// The message is written only after every field has been copied, so its presence means
			// the whole copy ran.
			if (log) {
				Debug.Log("PVUELog - Getting User Account Info Properties was successful (Client)!");
			}
			// Finish ends the action in the frame it was entered, so the state can move on at
			// once.
			Finish();
		}
	}
}
