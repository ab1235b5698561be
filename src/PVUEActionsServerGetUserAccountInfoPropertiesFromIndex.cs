/*
 * Picks one user account record out of an FSM array by index and spreads its fields into separate
 * FSM variables so later states can read them directly. OnEnter does all the work in one pass and
 * then finishes. It reads the PlayFab model held inside the chosen wrapper and copies the core and
 * title fields as they are. It then clears every linked-account output and fills back only the
 * sections the record actually contains. Finally it stores the chosen wrapper itself and
 * optionally logs success. Date and enum values are turned into text with ToString, so they follow
 * the current culture's formatting.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the User Account Info using the given index.")]
    public class PVUEActionsServerGetUserAccountInfoPropertiesFromIndex : FsmStateAction
    {
        /// <summary>
        /// Input array whose elements are expected to be UserAccountInfo wrappers, each holding a
        /// PlayFab server model in its userAccountInfo field.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(UserAccountInfo), "", 0, 0, 65536)]
        [Tooltip("Array of User Account Info.")]
        public FsmArray userInfos;
        /// <summary>
        /// Zero-based position into userInfos; it is used as given, with no range check.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        // Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString playfabIDResponse;
        /// <summary>
        /// The account creation time is written here as text from ToString rather than as a date
        /// value.
        /// </summary>
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString created;
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString userName;
        //Title-specific information for the user account.
        [Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
        public FsmString titleInfoDisplayName;
        [Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
        public FsmString titleInfoOrigination;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
        public FsmString titleInfoCreated;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
        public FsmString titleInfoFirstLogin;
        /// <summary>
        /// Like the other title timestamps, this is filled from ToString, so the text format
        /// depends on the current culture.
        /// </summary>
        [Tooltip("Timestamp for the last user login for this title. (Read Only)")]
        public FsmString titleInfoLastLogin;
        /// <summary>
        /// A missing ban flag is stored here as false.
        /// </summary>
        [Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
        public FsmBool titleInfoIsBanned;
        //Personal information for the user which is considered more sensitive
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

        /// <summary>
        /// Receives the same wrapper object that was picked from userInfos, so later actions can
        /// work with the whole record instead of the split-out fields.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current User Account Info.")]
        [ObjectType(typeof(UserAccountInfo))]
        public FsmObject storeAccountInfo;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// When set, only a success line is written to the Unity console at the end of OnEnter.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Runs once when the state is entered and completes in the same frame, because nothing
        /// here waits on a callback.
        /// </summary>
        public override void OnEnter()
        {
            // The index must lie between 0 and Length-1, or indexing throws. The element must be a
            // UserAccountInfo, because the as cast gives null otherwise and the next line then
            // throws; in both cases no output is written.
            UserAccountInfo userAcctInfo = userInfos.Values[index.Value] as UserAccountInfo;
            global::PlayFab.ServerModels.UserAccountInfo userAccountInfo = userAcctInfo.userAccountInfo;

            // Get the Response Properties to be stored.
            playfabIDResponse.Value = userAccountInfo.PlayFabId;
            // For example, a creation time of 1 March at 14:05 becomes a string whose order and
            // separators depend on the thread culture.
            created.Value = userAccountInfo.Created.ToString();
            userName.Value = userAccountInfo.Username;
            // TitleInfo is read with no null check, so the record must carry it; only the
            // linked-account sections further down are null-checked.
            titleInfoDisplayName.Value = userAccountInfo.TitleInfo.DisplayName;
            titleInfoOrigination.Value = userAccountInfo.TitleInfo.Origination.ToString();
            titleInfoCreated.Value = userAccountInfo.TitleInfo.Created.ToString();
            titleInfoFirstLogin.Value = userAccountInfo.TitleInfo.FirstLogin.ToString();
            titleInfoLastLogin.Value = userAccountInfo.TitleInfo.LastLogin.ToString();
            // isBanned is nullable; an unset value is reported as false.
            titleInfoIsBanned.Value = userAccountInfo.TitleInfo.isBanned.GetValueOrDefault();

            // The linked-account outputs are cleared first, and each block below only writes when
            // that section is present, so absent sections are reported as empty.
            privateInfoEmail.Value = facebookInfoID.Value = facebookInfoName.Value = string.Empty;
            // Clearing comes before the checks, so when this action runs again on a record with no
            // Steam section, Steam values from an earlier record do not carry over.
            steamInfoID.Value = steamInfoCountry.Value = steamInfoCurrency.Value = steamInfoActivation.Value = string.Empty;
            gameCenterInfoID.Value = iOSInfoDeviceID.Value = androidInfoDeviceID.Value = string.Empty;
            kongregateInfoID.Value = kongregateInfoName.Value = PSNInfoAccountID.Value = PSNInfoOnlineID.Value = string.Empty;
            googleInfoID.Value = googleInfoEmail.Value = googleInfoLocale.Value = googleInfoGender.Value = string.Empty;
            XBOXInfoID.Value = customIDInfoID.Value = string.Empty;
            // Each null check below leaves its outputs at the empty string set just above whenever
            // that section is absent.
            if (userAccountInfo.PrivateInfo != null)
            {
                privateInfoEmail.Value = userAccountInfo.PrivateInfo.Email;
            }

            if (userAccountInfo.FacebookInfo != null)
            {
                facebookInfoID.Value = userAccountInfo.FacebookInfo.FacebookId;
                facebookInfoName.Value = userAccountInfo.FacebookInfo.FullName;
            }

            if (userAccountInfo.SteamInfo != null)
            {
                steamInfoID.Value = userAccountInfo.SteamInfo.SteamId;
                steamInfoCountry.Value = userAccountInfo.SteamInfo.SteamCountry;
                // Currency and activation status are not strings in the model, so ToString turns
                // them into their text names.
                steamInfoCurrency.Value = userAccountInfo.SteamInfo.SteamCurrency.ToString();
                steamInfoActivation.Value = userAccountInfo.SteamInfo.SteamActivationStatus.ToString();
            }

            if (userAccountInfo.GameCenterInfo != null)
            {
                gameCenterInfoID.Value = userAccountInfo.GameCenterInfo.GameCenterId;
            }

            if (userAccountInfo.IosDeviceInfo != null)
            {
                iOSInfoDeviceID.Value = userAccountInfo.IosDeviceInfo.IosDeviceId;
            }

            if (userAccountInfo.AndroidDeviceInfo != null)
            {
                androidInfoDeviceID.Value = userAccountInfo.AndroidDeviceInfo.AndroidDeviceId;
            }

            if (userAccountInfo.KongregateInfo != null)
            {
                kongregateInfoID.Value = userAccountInfo.KongregateInfo.KongregateId;
                kongregateInfoName.Value = userAccountInfo.KongregateInfo.KongregateName;
            }

            if (userAccountInfo.PsnInfo != null)
            {
                PSNInfoAccountID.Value = userAccountInfo.PsnInfo.PsnAccountId;
                PSNInfoOnlineID.Value = userAccountInfo.PsnInfo.PsnOnlineId;
            }

            if (userAccountInfo.GoogleInfo != null)
            {
                googleInfoID.Value = userAccountInfo.GoogleInfo.GoogleId;
                googleInfoEmail.Value = userAccountInfo.GoogleInfo.GoogleEmail;
                // Gender and locale are assigned in the opposite order to the clearing step; each
                // output is independent, so the order has no effect.
                googleInfoGender.Value = userAccountInfo.GoogleInfo.GoogleGender;
                googleInfoLocale.Value = userAccountInfo.GoogleInfo.GoogleLocale;
            }

            if (userAccountInfo.XboxInfo != null)
            {
                XBOXInfoID.Value = userAccountInfo.XboxInfo.XboxUserId;
            }

            if (userAccountInfo.CustomIdInfo != null)
            {
                customIDInfoID.Value = userAccountInfo.CustomIdInfo.CustomId;
            }

            // This is written after every field output, so anything watching this variable sees it
            // only once the split-out values are already in place.
            storeAccountInfo.Value = userAcctInfo;

            // Only success is logged here; the method has no separate failure branch.
            if (log)
            {
                Debug.Log("PVUELog - Getting User Account Info Properties was successful!");
            }

            // Ends the action at once so the FSM can follow its next transition in the same frame.
            Finish();
        }
    }
}
