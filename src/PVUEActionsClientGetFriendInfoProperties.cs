/*
 * Copies the fields of one friend record, held in a PlayMaker object variable as a wrapper, into
 * separate PlayMaker variables so that later states can read them. OnEnter unwraps the wrapper to
 * the PlayFab FriendInfo inside it, writes the outputs one after another and then calls Finish, so
 * all of the work happens once, when the state is entered. The Facebook, Game Center and Steam
 * sub-records are checked for null before they are read, and their string outputs become empty
 * strings when a sub-record is missing. The profile is passed on inside a newly created
 * ScriptableObject wrapper so that an object variable can hold it.
 */
using UnityEngine;

using WeltaLin.ClientModels;

using PlayFab.ClientModels;

using FriendInfo = WeltaLin.ClientModels.FriendInfo;
using PlayerProfileModel = WeltaLin.ClientModels.PlayerProfileModel;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Action to read a Friend Info's properties.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves the Friend Info properties." )]

    public class PVUEActionsClientGetFriendInfoProperties : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]

        [RequiredField]
        [Tooltip( "Friend found." )]
        [ObjectType( typeof( FriendInfo ) ), UIHint( UIHint.Variable )]
        public FsmObject friendInfos;

        [Tooltip( "The index of the item requested from the Friend Info." )]
        public FsmInt index;


        /// <summary>
        /// Response Properties
        /// </summary>

        [ActionSection( "Response Properties" )]

        [Tooltip( "Unique lobby identifier of the Game Server Instance to which this player is currently connected. (Read Only)" )]
        public FsmString currentMatchmakerLobbyId;


        /// <summary>
        /// These two Facebook outputs, like the Game Center and Steam outputs below, come from an
        /// optional sub-record of the friend, and OnEnter writes them only after checking that
        /// sub-record for null.
        /// </summary>
        [Tooltip( "Available Facebook information (if the user and PlayFab friend are also connected in Facebook). Facebook identifier. (Read Only)" )]
        public FsmString FacebookInfo_facebookId;


        [Tooltip( "Available Facebook information (if the user and PlayFab friend are also connected in Facebook). Facebook full name. (Read Only)" )]
        public FsmString FacebookInfo_fullName;


        [Tooltip( "PlayFab unique identifier for this friend. (Read Only)" )]
        public FsmString friendPlayfabId;


        [Tooltip( "Available Game Center information (if the user and PlayFab friend are also connected in Game Center). GameCenter identifier. (Read Only)" )]
        public FsmString GameCenterInfo_GameCenterId;


        /// <summary>
        /// Receives a new PlayerProfileModel wrapper on every entry, so after the action runs it is
        /// never null, even when the friend carries no profile; in that case the wrapper's inner
        /// profile is null.
        /// </summary>
        [Tooltip( "The profile of the user, if requested. (Read Only)" )]
        [ObjectType( typeof( PlayerProfileModel ) ), UIHint( UIHint.Variable )]
        public FsmObject profile;


        /// <summary>
        /// Typed to TitleActivationStatus so that it matches the boxed value OnEnter produces from
        /// the Steam record; the Currency output below is typed the same way for its own enum.
        /// </summary>
        [Tooltip( "Available Steam information (if the user and PlayFab friend are also connected in Steam). What stage of game ownership the user is listed as being in, from Steam. (Read Only)" )]
        [ObjectType( typeof( TitleActivationStatus ) )]
        public FsmEnum SteamInfo_SteamActivationStatus;


        [Tooltip( "Available Steam information (if the user and PlayFab friend are also connected in Steam). The country in which the player resides, from Steam data. (Read Only)" )]
        public FsmString SteamInfo_SteamCountry;


        [Tooltip( "Available Steam information (if the user and PlayFab friend are also connected in Steam). Currency type set in the user Steam account. (Read Only)" )]
        [ObjectType( typeof( Currency ) )]
        public FsmEnum SteamInfo_SteamCurrency;


        [Tooltip( "Available Steam information (if the user and PlayFab friend are also connected in Steam). Steam identifier. (Read Only)" )]
        public FsmString SteamInfo_SteamId;


        /// <summary>
        /// Receives the friend's tags as strings, in list order; OnEnter skips this array when the
        /// friend has no tag list.
        /// </summary>
        [Tooltip( "Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray tags;


        [Tooltip( "Title-specific display name for this friend. (Read Only)" )]
        public FsmString titleDisplayName;


        [Tooltip( "PlayFab unique username for this friend. (Read Only)" )]
        public FsmString username;


        /// <summary>
        /// Miscellaneous Properties
        /// </summary>

        [ActionSection( "Miscellaneous Properties" )]

        [Tooltip( "Gets the error string fired." )]
        public FsmString error;


        [Tooltip( "Turn on the provide the debug info." )]
        public bool log;


        [Tooltip( "Fire this event when a Login error is received." )]
        public FsmEvent errorEvent;
        #endregion


        /// <summary>
        /// Precondition: friendInfos must hold a WeltaLin FriendInfo wrapper whose inner friendInfo
        /// is set. Any other value makes the as cast yield null, and the first member access then
        /// throws NullReferenceException before any output is written. Finish is called only after
        /// every output has been assigned, so the state moves on with all of them filled.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Friend Info wrapper
            FriendInfo jrFriendInfo = friendInfos.Value as FriendInfo;

            // Get the PlayFab Friend Info
            PlayFab.ClientModels.FriendInfo friendInfo = jrFriendInfo.friendInfo;

            // Assign the Current Matchmaker Lobby ID
            currentMatchmakerLobbyId.Value = friendInfo.CurrentMatchmakerLobbyId;

            // Assign the Facebook Information
            if ( friendInfo.FacebookInfo != null )
            {
                // Cleared below when Facebook data is absent, so no value from an earlier
                // friend stays.
                FacebookInfo_facebookId.Value = friendInfo.FacebookInfo.FacebookId;
                FacebookInfo_fullName.Value = friendInfo.FacebookInfo.FullName;
            }
            else
            {
                FacebookInfo_facebookId.Value = string.Empty;
                FacebookInfo_fullName.Value = string.Empty;
            }

            // Assign the Friend PlayFabID
            friendPlayfabId.Value = friendInfo.FriendPlayFabId;

            // Assign the Game Center Information
            if ( friendInfo.GameCenterInfo != null )
            {
                // Cleared below when Game Center data is absent.
                GameCenterInfo_GameCenterId.Value = friendInfo.GameCenterInfo.GameCenterId;
            }
            else
            {
                GameCenterInfo_GameCenterId.Value = string.Empty;
            }

            // Assign the Player Profile
            PlayerProfileModel player = ScriptableObject.CreateInstance<PlayerProfileModel>();
            // A new wrapper is created on each entry to carry the profile in an object variable,
            // and the assignment happens even when friendInfo.Profile is null.
            player.playerProfileModel = friendInfo.Profile;

            // CreateInstance only accepts ScriptableObject types, so this cast to
            // UnityEngine.Object always succeeds.
            profile.Value = player as Object;

            // Assign the Steam Information
            if ( friendInfo.SteamInfo != null )
            {
                // Enum.Parse receives the runtime type of the source value and its ToString text,
                // so the name is parsed back into that same type. The cast succeeds only while
                // that type is the TitleActivationStatus in scope; otherwise it throws
                // InvalidCastException.
                TitleActivationStatus steamActivation = ( TitleActivationStatus ) System.Enum.Parse( friendInfo.SteamInfo.SteamActivationStatus.GetType(), friendInfo.SteamInfo.SteamActivationStatus.ToString() );
                // Boxed as System.Enum because that is the type FsmEnum.Value holds.
                SteamInfo_SteamActivationStatus.Value = steamActivation as System.Enum;

                // When SteamInfo is null, the Steam string outputs are cleared; the two enum
                // outputs keep values from the previous friend.
                SteamInfo_SteamCountry.Value = friendInfo.SteamInfo.SteamCountry;


                // The same name round trip as for the activation status, ending in the Currency
                // type that the SteamInfo_SteamCurrency output is declared with.
                Currency steamCurrency = ( Currency ) System.Enum.Parse( friendInfo.SteamInfo.SteamCurrency.GetType(), friendInfo.SteamInfo.SteamCurrency.ToString() );
                SteamInfo_SteamCurrency.Value = steamCurrency as System.Enum;

                SteamInfo_SteamId.Value = friendInfo.SteamInfo.SteamId;
            }
            else
            {
                SteamInfo_SteamCountry.Value = string.Empty;
                SteamInfo_SteamId.Value = string.Empty;
            }

            // Assign the Tags
            if ( friendInfo.Tags != null )
            {
                // Replaces the whole array with the tag list; the new tags are not merged with the
                // earlier contents.
                tags.Values = friendInfo.Tags.ToArray();
            }

            // Assign the Title Display Name
            titleDisplayName.Value = friendInfo.TitleDisplayName;

            // Assign the Username
            username.Value = friendInfo.Username;

            // End action
            Finish();
        }
    }
}
