/*
 * Takes one FriendInfo wrapper out of a PlayMaker array by index and copies the PlayFab friend
 * record it wraps into separate FSM output variables. OnEnter does all the work in one pass. It
 * indexes friendInfos, unwraps the server-model friend, fills the string, enum, object and array
 * outputs, keeps the picked wrapper in storeFriendInfo and calls Finish, so the action ends in the
 * frame it starts. No request is sent, so the array must already hold the friends.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
	/// Title Action For Retrieving FriendInfo Properties.
	/// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Friend Info properties using given index.")]
    public class PVUEActionsServerGetFriendInfoPropertiesFromIndex : FsmStateAction
    {
        // --- REQUEST PROPERTIES

        [RequiredField]
        [ArrayEditor(typeof(FriendInfo), "", 0, 0, 65536), Tooltip("Array of Friend Info."),
        UIHint(UIHint.Variable), ActionSection("Request Properties")]
        public FsmArray friendInfos;
        /// <summary>
        /// Zero-based position in friendInfos, valid from 0 to the array length minus one. With
        /// three friends only 0, 1 and 2 work, and any other value makes the lookup in OnEnter
        /// throw IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the item requested from the Friend Info.")]
        public FsmInt index;

        // --- RESPONSE PROPERTIES

        // From FriendInfo.
        [Tooltip("Unique lobby identifier of the Game Server Instance to which this player is currently connected. (Read Only)"), ActionSection("Response Properties")]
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
        [ObjectType(typeof(PlayerProfileModel)), UIHint(UIHint.Variable)]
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
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray tags;
        [Tooltip("Title-specific display name for this friend. (Read Only)")]
        public FsmString titleDisplayName;
        [Tooltip("PlayFab unique username for this friend. (Read Only)")]
        public FsmString username;
        // From JSON Object.
        [Tooltip("Store the current Friend Info. Only the current index is stored in this array."), UIHint(UIHint.Variable)]
        [ObjectType(typeof(FriendInfo))]
        public FsmObject storeFriendInfo;

        // --- MISCELLANEOUS PROPERTIES
        
        [Tooltip("Gets the error string fired."), ActionSection("Miscellaneous Properties")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // --- Start

            FriendInfo temp = friendInfos.Values[index.Value] as FriendInfo;
            // The as cast gives null when the element is not a FriendInfo wrapper, and this line
            // then throws NullReferenceException. A wrapper whose inner friendInfo is null throws
            // at the first property read below.
            PlayFab.ServerModels.FriendInfo fInfo = temp.friendInfo;

            // --- Get the properties

            // FriendInfo
            currentMatchmakerLobbyId.Value = fInfo.CurrentMatchmakerLobbyId;
            // FacebookInfo, GameCenterInfo and SteamInfo are absent for a friend not linked on that
            // platform; their string outputs are then cleared, so no value from an earlier index
            // stays. The two Steam enum outputs keep their value.
            if (fInfo.FacebookInfo != null)
            {
                FacebookInfo_facebookId.Value = fInfo.FacebookInfo.FacebookId;
                FacebookInfo_fullName.Value = fInfo.FacebookInfo.FullName;
            }
            else
            {
                FacebookInfo_facebookId.Value = string.Empty;
                FacebookInfo_fullName.Value = string.Empty;
            }
            friendPlayfabId.Value = fInfo.FriendPlayFabId;
            // Same rule as the Facebook branch, written as a conditional: without GameCenterInfo
            // the id becomes an empty string.
            GameCenterInfo_GameCenterId.Value = fInfo.GameCenterInfo != null ? fInfo.GameCenterInfo.GameCenterId : string.Empty;
            // A ScriptableObject is created to carry the PlayFab profile, since an FsmObject holds
            // Unity objects. Each entry allocates a new one and does not reuse the previous
            // wrapper.
            PlayerProfileModel tempProfileModel = ScriptableObject.CreateInstance<PlayerProfileModel>();
            tempProfileModel.playerProfileModel = fInfo.Profile;
            profile.Value = tempProfileModel;
            if (fInfo.SteamInfo != null)
            {
                // The status is turned into its member name and parsed back with its own runtime
                // type, which yields the same member. It is then cast to TitleActivationStatus so
                // the FsmEnum receives that enum type.
                PlayFab.ServerModels.TitleActivationStatus A = (PlayFab.ServerModels.TitleActivationStatus)Enum.Parse(fInfo.SteamInfo.SteamActivationStatus.GetType(), fInfo.SteamInfo.SteamActivationStatus.ToString());
                SteamInfo_SteamActivationStatus.Value = A;
                SteamInfo_SteamCountry.Value = fInfo.SteamInfo.SteamCountry;
                // Same name round trip for the currency, with the result stored as a Currency
                // value.
                PlayFab.ServerModels.Currency B = (PlayFab.ServerModels.Currency)Enum.Parse(fInfo.SteamInfo.SteamCurrency.GetType(), fInfo.SteamInfo.SteamCurrency.ToString());
                SteamInfo_SteamCurrency.Value = B;
                SteamInfo_SteamId.Value = fInfo.SteamInfo.SteamId;
            }
            else
            {
                SteamInfo_SteamCountry.Value = string.Empty;
                SteamInfo_SteamId.Value = string.Empty;
            }
            // ToArray copies the tag list, so later changes to the source list do not reach the
            // FSM array. Absent Tags leave the earlier array in place.
            if (fInfo.Tags != null)
            {
                tags.Values = fInfo.Tags.ToArray();
            }
            // Display name and username are copied straight from the model, with no empty-string
            // fallback like the platform fields above.
            titleDisplayName.Value = fInfo.TitleDisplayName;
            username.Value = fInfo.Username;

            // FriendInfo result
            storeFriendInfo.Value = temp;

            // --- End

            Finish();
        }
    }
}
