/*
 * Unpacks a wrapped PlayFab friend record from an object variable into separate outputs:
 * matchmaker lobby, Facebook, Game Center and Steam details, friend ID, profile, tags, display
 * name and username. OnEnter does all of it synchronously, without a server call, and then
 * finishes. Missing linked-account sections are handled one section at a time, as the inline
 * comments describe. The profile is handed on inside a new ScriptableObject wrapper rather than as
 * the raw model.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Friend Info properties.")]
    public class PVUEActionsServerGetFriendInfoProperties : FsmStateAction
    {
        /// <summary>
        /// Holds one FriendInfo wrapper, not an array of them, and the editor requires a variable
        /// to be set here.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Friend found.")]
        [ObjectType(typeof(FriendInfo))]
        public FsmObject friendInfos;

        [Tooltip("The index of the item requested from the Friend Info.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique lobby identifier of the Game Server Instance to which this player is currently connected. (Read Only)")]
        public FsmString currentMatchmakerLobbyId;

        [Tooltip("Available Facebook information (if the user and PlayFab friend are also connected in Facebook). Facebook identifier. (Read Only)")]
        public FsmString FacebookInfo_facebookId;

        [Tooltip("Available Facebook information (if the user and PlayFab friend are also connected in Facebook). Facebook full name. (Read Only)")]
        public FsmString FacebookInfo_fullName;

        [Tooltip("PlayFab unique identifier for this friend. (Read Only)")]
        public FsmString friendPlayfabId;

        [Tooltip("Available Game Center information (if the user and PlayFab friend are also connected in Game Center). GameCenter identifier. (Read Only)")]
        public FsmString GameCenterInfo_GameCenterId;

        [Tooltip("The profile of the user, if requested. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PlayerProfileModel))]
        public FsmObject profile;

        [Tooltip("Available Steam information (if the user and PlayFab friend are also connected in Steam). What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
        [ObjectType(typeof(PlayFab.ServerModels.TitleActivationStatus))]
        public FsmEnum SteamInfo_SteamActivationStatus;

        [Tooltip("Available Steam information (if the user and PlayFab friend are also connected in Steam). The country in which the player resides, from Steam data. (Read Only)")]
        public FsmString SteamInfo_SteamCountry;

        [Tooltip("Available Steam information (if the user and PlayFab friend are also connected in Steam). Currency type set in the user Steam account. (Read Only)")]
        [ObjectType(typeof(PlayFab.ServerModels.Currency))]
        public FsmEnum SteamInfo_SteamCurrency;

        [Tooltip("Available Steam information (if the user and PlayFab friend are also connected in Steam). Steam identifier. (Read Only)")]
        public FsmString SteamInfo_SteamId;

        [Tooltip("Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray tags;

        [Tooltip("Title-specific display name for this friend. (Read Only)")]
        public FsmString titleDisplayName;

        [Tooltip("PlayFab unique username for this friend. (Read Only)")]
        public FsmString username;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            /* Gets locale field value. */
            var localInventory = (friendInfos.Value as FriendInfo);
			// friendInfos must hold a FriendInfo wrapper; the as-cast gives null for any other
			// object, and this line would then throw before any output is written.
			PlayFab.ServerModels.FriendInfo selectedField = localInventory.friendInfo;
			
			// The lobby ID is copied without a check, so it always replaces the earlier output.
			currentMatchmakerLobbyId.Value = selectedField.CurrentMatchmakerLobbyId;
			// FacebookInfo, GameCenterInfo and SteamInfo are absent for a friend without that link;
			// their string outputs are then cleared, and the two Steam enum outputs keep their value.
			if (selectedField.FacebookInfo != null)
			{
				// Both Facebook fields come from the same linked-account object, so they are
				// always set or cleared together.
				FacebookInfo_facebookId.Value = selectedField.FacebookInfo.FacebookId;
				FacebookInfo_fullName.Value = selectedField.FacebookInfo.FullName;
			}
			else
			{
				FacebookInfo_facebookId.Value = string.Empty;
				FacebookInfo_fullName.Value = string.Empty;
			}
			// The friend's PlayFab ID is copied whatever links exist, since it does not depend on
			// any linked account.
			friendPlayfabId.Value = selectedField.FriendPlayFabId;
			// This applies the Facebook rule in one expression: with no Game Center link, the
			// output becomes an empty string.
			GameCenterInfo_GameCenterId.Value = selectedField.GameCenterInfo != null ? selectedField.GameCenterInfo.GameCenterId : string.Empty;

			// A fresh wrapper is created on every entry, even when the friend carries no profile,
			// in which case it wraps null. The wrapper held earlier in profile is replaced, not
			// reused.
			PlayerProfileModel profileModel = ScriptableObject.CreateInstance<PlayerProfileModel>();
			profileModel.playerProfileModel = selectedField.Profile;
			profile.Value = profileModel;

			if (selectedField.SteamInfo != null)
			{
				// Enum.Parse on the value's own name and type gives back the same value. The cast
				// then stores it in the FsmEnum, whose ObjectType is TitleActivationStatus.
				PlayFab.ServerModels.TitleActivationStatus tempOutSteamInfo_SteamActivationStatus = (PlayFab.ServerModels.TitleActivationStatus)System.Enum.Parse(selectedField.SteamInfo.SteamActivationStatus.GetType(), selectedField.SteamInfo.SteamActivationStatus.ToString());
				SteamInfo_SteamActivationStatus.Value = tempOutSteamInfo_SteamActivationStatus;
				SteamInfo_SteamCountry.Value = selectedField.SteamInfo.SteamCountry;

				// The currency goes through the same name round trip, so the stored value equals
				// the one on the friend's Steam data.
				PlayFab.ServerModels.Currency tempOutSteamInfo_SteamCurrency = (PlayFab.ServerModels.Currency)System.Enum.Parse(selectedField.SteamInfo.SteamCurrency.GetType(), selectedField.SteamInfo.SteamCurrency.ToString());
				SteamInfo_SteamCurrency.Value = tempOutSteamInfo_SteamCurrency;
				SteamInfo_SteamId.Value = selectedField.SteamInfo.SteamId;
			}
			else
			{
				SteamInfo_SteamCountry.Value = string.Empty;
				SteamInfo_SteamId.Value = string.Empty;
			}
			// Copies the tag list into a new array, so later edits to the list do not reach the
			// variable. Absent Tags leave the earlier array in place.
			if (selectedField.Tags != null)
			{
				tags.Values = selectedField.Tags.ToArray();
			}
			// Display name and username are copied without a null check, so, unlike tags, they
			// always overwrite the previous outputs.
			titleDisplayName.Value = selectedField.TitleDisplayName;
			username.Value = selectedField.Username;

            // Finish is reached on every path, whatever linked accounts the friend has.
            Finish();
        }
    }
}
