/*
 * Flattens a stored PlayFab user account record into many separate PlayMaker string and bool
 * variables. OnEnter unwraps the PlayFab UserAccountInfo inside the WeltaLin wrapper and copies
 * the account and title fields first. It then copies each linked-service block only when that
 * block is present, optionally logs success, and finishes. Output variables for a missing block
 * keep whatever value they held before. Timestamps and enum values are written as text.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Ecosystem.Utils;

using PlayFab;

using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
	public class PVUEActionsClientGetUserAccountInfoProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Flags for which pieces of info to return for the user.")][UIHint(UIHint.Variable)][ObjectType(typeof(WeltaLin.ClientModels.UserAccountInfo))]
		public FsmObject userInfo;

		[ActionSection ("Response Properties")]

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
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The variable must hold the wrapper type, because the as cast gives null for any
			// other object.
			UserAccountInfo info = userInfo.Value as UserAccountInfo;
			PlayFab.ClientModels.UserAccountInfo ccUserInfo = info.userAccountInfo;

			playFabID.Value = ccUserInfo.PlayFabId;
			// Created is written in the current culture's date format, and a nullable with no
			// value gives an empty string.
			created.Value = ccUserInfo.Created.ToString ();
			userName.Value = ccUserInfo.Username;
			// TitleInfo is read without a null check, so the record must include title info. Only
			// the linked-service blocks below are guarded.
			titleInfoDisplayName.Value = ccUserInfo.TitleInfo.DisplayName;
			// Origination is stored by its enum name. The three title timestamps that follow use
			// the same text conversion as Created.
			titleInfoOrigination.Value = ccUserInfo.TitleInfo.Origination.ToString ();
			titleInfoCreated.Value = ccUserInfo.TitleInfo.Created.ToString ();
			titleInfoFirstLogin.Value = ccUserInfo.TitleInfo.FirstLogin.ToString ();
			titleInfoLastLogin.Value = ccUserInfo.TitleInfo.LastLogin.ToString ();
			// isBanned falls back to false when the flag has no value.
			titleInfoIsBanned.Value = ccUserInfo.TitleInfo.isBanned.GetValueOrDefault ();

			// Each linked-service block below runs only when that block is present. When a block
			// is missing, its outputs are not cleared. For example, reading a player with Steam
			// linked and then one without leaves the first player's Steam id in steamInfoID.
			if (ccUserInfo.PrivateInfo != null) 
			{
				privateInfoEmail.Value = ccUserInfo.PrivateInfo.Email;
			}

			if (ccUserInfo.FacebookInfo != null) 
			{
				facebookInfoID.Value = ccUserInfo.FacebookInfo.FacebookId;
				facebookInfoName.Value = ccUserInfo.FacebookInfo.FullName;
			}

			if (ccUserInfo.SteamInfo != null) 
			{
				steamInfoID.Value = ccUserInfo.SteamInfo.SteamId;
				steamInfoCountry.Value = ccUserInfo.SteamInfo.SteamCountry;
				// Currency and activation status are enums, so they are stored by name.
				steamInfoCurrency.Value = ccUserInfo.SteamInfo.SteamCurrency.ToString ();
				steamInfoActivation.Value = ccUserInfo.SteamInfo.SteamActivationStatus.ToString ();
			}

			if (ccUserInfo.GameCenterInfo != null) 
			{
				gameCenterInfoID.Value = ccUserInfo.GameCenterInfo.GameCenterId;
			}

			if (ccUserInfo.IosDeviceInfo != null) 
			{
				iOSInfoDeviceID.Value = ccUserInfo.IosDeviceInfo.IosDeviceId;
			}

			if (ccUserInfo.AndroidDeviceInfo != null) 
			{
				androidInfoDeviceID.Value = ccUserInfo.AndroidDeviceInfo.AndroidDeviceId;
			}

			if (ccUserInfo.KongregateInfo != null) 
			{
				kongregateInfoID.Value = ccUserInfo.KongregateInfo.KongregateId;
				kongregateInfoName.Value = ccUserInfo.KongregateInfo.KongregateName;
			}

			if (ccUserInfo.TwitchInfo != null) 
			{
				twitchID.Value = ccUserInfo.TwitchInfo.TwitchId;
				twitchUsername.Value = ccUserInfo.TwitchInfo.TwitchUserName;
			}

			if (ccUserInfo.PsnInfo != null) 
			{
				PSNInfoAccountID.Value = ccUserInfo.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = ccUserInfo.PsnInfo.PsnOnlineId;
			}

			// The four Google fields are copied together, and any field that is null inside a
			// present block is copied as null.
			if (ccUserInfo.GoogleInfo != null) 
			{
				googleInfoID.Value = ccUserInfo.GoogleInfo.GoogleId;
				googleInfoEmail.Value = ccUserInfo.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = ccUserInfo.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = ccUserInfo.GoogleInfo.GoogleLocale;
			}

			if (ccUserInfo.XboxInfo != null) 
			{
				XBOXInfoID.Value = ccUserInfo.XboxInfo.XboxUserId;
			}

			if (ccUserInfo.CustomIdInfo != null) 
			{
				customIDInfoID.Value = ccUserInfo.CustomIdInfo.CustomId;
			}

			// This line is reached only after every copy above has run without throwing, so the
			// message means the whole read went through.
			if (log) {
				UnityEngine.Debug.Log ("PVUELog - Getting User Account Info Properties was successful (Client)!");
			}

			// Finish ends the action immediately, because nothing here waits on the network.
			Finish ();
		}
	}
}
