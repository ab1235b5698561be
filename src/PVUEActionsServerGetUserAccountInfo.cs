/*
 * Fetches one user's account details from the PlayFab server API and spreads them across many
 * string variables and one bool variable in PlayMaker. OnEnter sends a request carrying only the
 * PlayFab ID, and all output work happens in the success callback. That callback first copies the
 * core fields and the title-specific fields, then handles each linked-platform section in turn.
 * Timestamps and other non-string values are stored as text via ToString. Failure writes the error
 * code and fires errorEvent without finishing, leaving every account variable as it was.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the relevant details for a specified user.")]
    public class PVUEActionsServerGetUserAccountInfo : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString PlayfabID;

        // Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString thePlayFabID;
        /// <summary>
        /// This is stored as the timestamp's ToString text rather than as a date, so anything that
        /// reads it must parse it back.
        /// </summary>
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString created;
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString userName;

        // User Account Info - Title Info
        [Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
        public FsmString titleInfoDisplayName;
        /// <summary>
        /// Holds the ToString text of the origination value, not the raw value.
        /// </summary>
        [Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
        public FsmString titleInfoOrigination;
        /// <summary>
        /// This field and the two login fields below also hold ToString text of timestamps rather
        /// than date values.
        /// </summary>
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
        public FsmString titleInfoCreated;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
        public FsmString titleInfoFirstLogin;
        [Tooltip("Timestamp for the last user login for this title. (Read Only)")]
        public FsmString titleInfoLastLogin;
        /// <summary>
        /// This is the only bool output, and it is written on every successful call.
        /// </summary>
        [Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
        public FsmBool titleInfoIsBanned;

        // User Account Info - Private Info
        [Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
        public FsmString privateInfoEmail;

        // User Account Info - Facebook Info
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
        public FsmString facebookInfoID;
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
        public FsmString facebookInfoName;

        // User Account Info - Steam Info
        [Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
        public FsmString steamInfoID;
        [Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
        public FsmString steamInfoCountry;
        /// <summary>
        /// Currency here and activation status below are not strings in the result. They are stored
        /// as their ToString text.
        /// </summary>
        [Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
        public FsmString steamInfoCurrency;
        [Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
        public FsmString steamInfoActivation;

        // User Account Info - GameCenter Info
        [Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
        public FsmString gameCenterInfoID;

        // User Account Info - iOS Device Info
        [Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
        public FsmString iOSInfoDeviceID;

        // User Account Info - Android Device Info
        [Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
        public FsmString androidInfoDeviceID;

        // User Account Info - Kongregate Info
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
        public FsmString kongregateInfoID;
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
        public FsmString kongregateInfoName;

        // User Account Info - PSN Info
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
        public FsmString PSNInfoAccountID;
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
        public FsmString PSNInfoOnlineID;

        // User Account Info - Google Info
        [Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
        public FsmString googleInfoID;
        [Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
        public FsmString googleInfoEmail;
        [Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
        public FsmString googleInfoLocale;
        [Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
        public FsmString googleInfoGender;

        // User Account Info - XBox Info
        [Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
        public FsmString XBOXInfoID;

        // User Account Info - Custom ID Info
        [Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
        public FsmString customIDInfoID;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// OnEnter itself only builds and sends the request. Every output variable changes inside
        /// the success callback, after OnEnter has returned.
        /// </summary>
        public override void OnEnter()
        {
            // Request
            PlayFab.ServerModels.GetUserAccountInfoRequest request = new PlayFab.ServerModels.GetUserAccountInfoRequest()
            {
                PlayFabId = PlayfabID.Value,
            };

            // Only the account sections present in the result are written. The variables for a
            // missing section are cleared.
            PlayFab.PlayFabServerAPI.GetUserAccountInfo(request,
            // Successful Callback
            (PlayFab.ServerModels.GetUserAccountInfoResult result) =>
            {
                // Set Core Properties
                thePlayFabID.Value = result.UserInfo.PlayFabId;
                // The creation time is turned into text here, and the original timestamp value is
                // not kept anywhere.
                created.Value = result.UserInfo.Created.ToString();
                userName.Value = result.UserInfo.Username;

                // Set the AccountInfo
                // TitleInfo
                titleInfoDisplayName.Value = result.UserInfo.TitleInfo.DisplayName;
                // Origination and the three title timestamps are converted with ToString in the
                // same way, so each of these variables receives display text.
                titleInfoOrigination.Value = result.UserInfo.TitleInfo.Origination.ToString();
                titleInfoCreated.Value = result.UserInfo.TitleInfo.Created.ToString();
                titleInfoFirstLogin.Value = result.UserInfo.TitleInfo.FirstLogin.ToString();
                titleInfoLastLogin.Value = result.UserInfo.TitleInfo.LastLogin.ToString();
                // When isBanned has no value, it is read as false.
                titleInfoIsBanned.Value = result.UserInfo.TitleInfo.isBanned ?? false;

                // PrivateInfo
                if (result.UserInfo.PrivateInfo != null)
                {
                    // Email is the only value taken from the private section.
                    privateInfoEmail.Value = result.UserInfo.PrivateInfo.Email;
                }
                else { privateInfoEmail.Value = null; }

                // FacebookInfo
                if (result.UserInfo.FacebookInfo != null)
                {
                    // The Facebook ID and full name are written together. Either both come from
                    // this result or both become null.
                    facebookInfoID.Value = result.UserInfo.FacebookInfo.FacebookId;
                    facebookInfoName.Value = result.UserInfo.FacebookInfo.FullName;
                }
                else { facebookInfoID.Value = null; facebookInfoName.Value = null; }

                // SteamInfo
                if (result.UserInfo.SteamInfo != null)
                {
                    // If one call returns a Steam-linked user and a later call returns a user
                    // without Steam, the later call leaves all four Steam variables null rather
                    // than holding the first user's values.
                    steamInfoID.Value = result.UserInfo.SteamInfo.SteamId;
                    steamInfoCountry.Value = result.UserInfo.SteamInfo.SteamCountry;
                    // These two ToString calls are the only conversions in the platform sections.
                    // Every other platform value is copied as a string directly.
                    steamInfoCurrency.Value = result.UserInfo.SteamInfo.SteamCurrency.ToString();
                    steamInfoActivation.Value = result.UserInfo.SteamInfo.SteamActivationStatus.ToString();
                }
                else { steamInfoID.Value = null; steamInfoCountry.Value = null; steamInfoCurrency.Value = null; steamInfoActivation.Value = null; }

                // GameCenterInfo
                if (result.UserInfo.GameCenterInfo != null)
                {
                    // Each single-field section here and below follows the same pattern: set the
                    // variable from the section when it exists, otherwise set it to null.
                    gameCenterInfoID.Value = result.UserInfo.GameCenterInfo.GameCenterId;
                }
                else { gameCenterInfoID.Value = null; }

                // iOSDeviceInfo
                if (result.UserInfo.IosDeviceInfo != null)
                {
                    iOSInfoDeviceID.Value = result.UserInfo.IosDeviceInfo.IosDeviceId;
                }
                else { iOSInfoDeviceID.Value = null; }

                // AndroidDeviceInfo
                if (result.UserInfo.AndroidDeviceInfo != null)
                {
                    androidInfoDeviceID.Value = result.UserInfo.AndroidDeviceInfo.AndroidDeviceId;
                }
                else { androidInfoDeviceID.Value = null; }

                // KongregateInfo
                if (result.UserInfo.KongregateInfo != null)
                {
                    kongregateInfoID.Value = result.UserInfo.KongregateInfo.KongregateId;
                    kongregateInfoName.Value = result.UserInfo.KongregateInfo.KongregateName;
                }
                else { kongregateInfoID.Value = null; kongregateInfoName.Value = null; }

                // PSNInfo
                if (result.UserInfo.PsnInfo != null)
                {
                    PSNInfoAccountID.Value = result.UserInfo.PsnInfo.PsnAccountId;
                    PSNInfoOnlineID.Value = result.UserInfo.PsnInfo.PsnOnlineId;
                }
                else { PSNInfoAccountID.Value = null; PSNInfoOnlineID.Value = null; }

                // GoogleInfo
                if (result.UserInfo.GoogleInfo != null)
                {
                    // All four Google variables come from the same GoogleInfo object and are
                    // cleared together in the else branch.
                    googleInfoID.Value = result.UserInfo.GoogleInfo.GoogleId;
                    googleInfoEmail.Value = result.UserInfo.GoogleInfo.GoogleEmail;
                    googleInfoGender.Value = result.UserInfo.GoogleInfo.GoogleGender;
                    googleInfoLocale.Value = result.UserInfo.GoogleInfo.GoogleLocale;
                }
                else { googleInfoID.Value = null; googleInfoEmail.Value = null; googleInfoGender.Value = null; googleInfoLocale.Value = null; }

                // XboxInfo
                if (result.UserInfo.XboxInfo != null)
                {
                    XBOXInfoID.Value = result.UserInfo.XboxInfo.XboxUserId;
                }
                else { XBOXInfoID.Value = null; }

                // CustomIdInfo
                if (result.UserInfo.CustomIdInfo != null)
                {
                    // Custom ID is the last section. After it, every response variable has been
                    // written on this success, either with data or with null.
                    customIDInfoID.Value = result.UserInfo.CustomIdInfo.CustomId;
                }
                else { customIDInfoID.Value = null; }

                // The action finishes only after all variables are written, so states entered next
                // see the complete set.
                if (log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful!"); }
                Finish();
            }, 
            // Failure Callback
            (PlayFab.PlayFabError errorCall) => 
            {
                // On failure none of the account variables are touched, so they keep the values
                // from any earlier run. Only error changes, and errorEvent must cause the
                // transition because Finish is not called.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
