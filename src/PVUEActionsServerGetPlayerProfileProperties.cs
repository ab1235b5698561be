/*
 * Unwraps the single PlayFab PlayerProfile held in an FsmObject and spreads it over PlayMaker
 * variables. Scalar fields become strings or an int, and each dictionary is split into a key array
 * and a value array that pair by position. Each list of PlayFab models becomes an array of new
 * ScriptableObject wrappers. OnEnter does the whole copy in one pass, rewrites every response
 * output each time, logs on request and finishes in the same frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using WeltaLin.ServerModels;
using PlayFab.Internal;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Title Action For Retrieving PlayerProfileModel Properties.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Profile Info using the given index.")]
	public class PVUEActionsServerGetPlayerProfileProperties : FsmStateAction
	{
        [UIHint(UIHint.Variable), Tooltip("Array of Player Profiles."),
        ObjectType(typeof(PlayerProfile)), ActionSection("Request Properties")]
        public FsmObject playerProfile;

        // --- RESPONSE PROPERTIES

        [Tooltip("PlayFab Player ID. (Read Only)"), ActionSection("Response Properties")]
        public FsmString playerID;
        [Tooltip("Title ID this profile applies to. (Read Only)")]
        public FsmString titleID;
        [Tooltip("Player Display Name. (Read Only)")]
        public FsmString displayName;
        [Tooltip("Publisher this player belongs to. (Read Only)")]
        public FsmString publisherID;
        [Tooltip("Player account origination. (Read Only)")]
        public FsmString origination;
        [Tooltip("Player record created. (Read Only)")]
        public FsmString created;
        [Tooltip("Last login. (Read Only)")]
        public FsmString lastLogin;
        [Tooltip("Banned until UTC Date. If permanent ban this is set for 20 years after the original ban date. (Read Only)")]
        public FsmString bannedUntil;
        [Tooltip("Dictionary of player's statistics using only the latest version's value. String Keys of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.String)]
        public FsmArray Statistics_Keys;
        [Tooltip("Dictionary of player's statistics using only the latest version's value. Int Values of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.Int)]
        public FsmArray Statistics_Values;
        [Tooltip("A sum of player's total purchases in USD across all currencies.. (Read Only)")]
        public FsmInt totalValueToDateInUSD;
        [Tooltip("Dictionary of player's total purchases by currency. String Keys of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.String)]
        public FsmArray ValuesToDate_Keys;
        [Tooltip("Dictionary of player's total purchases by currency. Int Values of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.Int)]
        public FsmArray ValuesToDate_Values;
        [Tooltip("List of player's tags for segmentation. (Read Only)"),
        ArrayEditor(VariableType.String)]
        public FsmArray tags;
        [Tooltip("Dictionary of player's virtual currency balances. String Keys of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyBalances_Keys;
        [Tooltip("Dictionary of player's virtual currency balances. Int Values of Key-Value Pair. (Read Only)"),
        ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrencyBalances_Values;
        [Tooltip("Array of ad campaigns player has been attributed to."),
        ArrayEditor(typeof(AdCampaignAttribution)), UIHint(UIHint.Variable)]
        public FsmArray adCampaignAttributions;
        [Tooltip("Array of configured push notification end points."),
        ArrayEditor(typeof(PushNotificationRegistration)), UIHint(UIHint.Variable)]
        public FsmArray pushNotificationRegistrations;
        [Tooltip("Array of third party accounts linked to this player."),
        ArrayEditor(typeof(PlayerLinkedAccount)), UIHint(UIHint.Variable)]
        public FsmArray linkedAccounts;
        [Tooltip("Array of player statistics."),
        ArrayEditor(typeof(PlayerStatistic)), UIHint(UIHint.Variable)]
        public FsmArray playerStatistics;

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

            // JSON Response
            PlayerProfile tempJSON = playerProfile.Value as PlayerProfile;
            // playerProfile must hold a PlayerProfile wrapper with a model inside. Otherwise the
            // cast gives null and this line, or the first field read below, throws
            // NullReferenceException before any output is written.
            PlayFab.ServerModels.PlayerProfile tempPPM = tempJSON.playerProfile;

            // --- Get the properties

            // BaseResult 1
            playerID.Value = tempPPM.PlayerId;
            titleID.Value = tempPPM.TitleId;
            displayName.Value = tempPPM.DisplayName;
            publisherID.Value = tempPPM.PublisherId;
            origination.Value = tempPPM.Origination.ToString();
            // Created, LastLogin and BannedUntil are turned into text by their own ToString, so
            // the string follows that type's default format rather than a fixed one.
            created.Value = tempPPM.Created.ToString();
            lastLogin.Value = tempPPM.LastLogin.ToString();
            bannedUntil.Value = tempPPM.BannedUntil.ToString();

            // BaseResult 2
            var tempSEIKeys = tempPPM.Statistics != null ? new List<String>(tempPPM.Statistics.Keys) : new List<String>();
            Statistics_Keys.Values = tempSEIKeys.ToArray();
            var tempSEIValues = tempPPM.Statistics != null ? new List<Int32>(tempPPM.Statistics.Values) : new List<Int32>();
            // FsmArray.Values is an object array, so each int is boxed into its own slot rather
            // than the list being assigned as an int array.
            Statistics_Values.Values = new object[tempSEIValues.Count];
            for (int i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = tempSEIValues[i];
            }
            // Convert.ToInt32 checks the range, so a total above 2147483647 throws
            // OverflowException and stops OnEnter before the later outputs are set.
            totalValueToDateInUSD.Value = Convert.ToInt32(tempPPM.TotalValueToDateInUSD);
            var tempVTDKeys = tempPPM.ValuesToDate != null ? new List<String>(tempPPM.ValuesToDate.Keys) : new List<String>();
            ValuesToDate_Keys.Values = tempVTDKeys.ToArray();
            // These values are uint and are converted to int to match the array's declared Int
            // type, so the stored boxes are Int32.
            var tempVTDValues = tempPPM.ValuesToDate != null ? new List<uint>(tempPPM.ValuesToDate.Values) : new List<uint>();
            ValuesToDate_Values.Values = new object[tempVTDValues.Count];
            for (int i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                // Under C#'s default unchecked arithmetic this cast wraps instead of failing, so a
                // total of 3000000000 is stored as -1294967296.
                ValuesToDate_Values.Values[i] = (int)tempVTDValues[i];
            }
            // ToArray gives the output its own array of the tags. A profile without tags gets an
            // empty array, so no tags from an earlier profile remain.
            tags.Values = tempPPM.Tags != null ? tempPPM.Tags.ToArray() : new string[0];
            var tempVCBKeys = tempPPM.VirtualCurrencyBalances != null ? new List<String>(tempPPM.VirtualCurrencyBalances.Keys) : new List<String>();
            VirtualCurrencyBalances_Keys.Values = tempVCBKeys.ToArray();
            // Balances are already int, so they are boxed without conversion and pair with
            // VirtualCurrencyBalances_Keys by position, as the statistics do.
            var tempVCBValues = tempPPM.VirtualCurrencyBalances != null ? new List<int>(tempPPM.VirtualCurrencyBalances.Values) : new List<int>();
            VirtualCurrencyBalances_Values.Values = new object[tempVCBValues.Count];
            for (int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
            {
                VirtualCurrencyBalances_Values.Values[i] = tempVCBValues[i];
            }
            // Each entry gets a new ScriptableObject wrapper, so every run allocates one per item.
            // A null list yields an empty array.
            AdCampaignAttribution[] tempAC = new AdCampaignAttribution[tempPPM.AdCampaignAttributions != null ? tempPPM.AdCampaignAttributions.Count : 0];
            for (int i = 0; i < tempAC.Length; i++)
            {
                tempAC[i] = ScriptableObject.CreateInstance<AdCampaignAttribution>();
                tempAC[i].adCampaignAttribution = tempPPM.AdCampaignAttributions[i];
            }
            // The new array replaces the old one outright, so a profile with fewer campaigns
            // leaves no entries from the previous run.
            adCampaignAttributions.Values = tempAC;
            // Push notification registrations, linked accounts and player statistics below follow
            // the same pattern. The size comes from the list count, it is zero when the list is
            // null, and there is one new wrapper per entry.
            PushNotificationRegistration[] tempPNR = new PushNotificationRegistration[tempPPM.PushNotificationRegistrations != null ? tempPPM.PushNotificationRegistrations.Count : 0];
            for (int i = 0; i < tempPNR.Length; i++)
            {
                tempPNR[i] = ScriptableObject.CreateInstance<PushNotificationRegistration>();
                tempPNR[i].pushNotificationRegistration = tempPPM.PushNotificationRegistrations[i];
            }
            pushNotificationRegistrations.Values = tempPNR;
            PlayerLinkedAccount[] tempLA = new PlayerLinkedAccount[tempPPM.LinkedAccounts != null ? tempPPM.LinkedAccounts.Count : 0];
            for (int i = 0; i < tempLA.Length; i++)
            {
                tempLA[i] = ScriptableObject.CreateInstance<PlayerLinkedAccount>();
                tempLA[i].playerLinkedAccount = tempPPM.LinkedAccounts[i];
            }
            // Each element is the same wrapper type that the linked-account from-index action
            // reads, so this array can be passed to it to pull out one account's fields.
            linkedAccounts.Values = tempLA;
            PlayerStatistic[] tempPS = new PlayerStatistic[tempPPM.PlayerStatistics != null ? tempPPM.PlayerStatistics.Count : 0];
            for (int i = 0; i < tempPS.Length; i++)
            {
                tempPS[i] = ScriptableObject.CreateInstance<PlayerStatistic>();
                // Index i in the wrapper array matches index i in the PlayFab list, so the
                // statistics keep their order.
                tempPS[i].playerStatistic = tempPPM.PlayerStatistics[i];
            }
            playerStatistics.Values = tempPS;

            // Reached for a profile without the remaining dictionaries or the statistics list too; they read as empty.
            if (log)
            {
                // An exception earlier in OnEnter skips this line and Finish, so the message
                // appears only after every output was written.
                Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Server)");
            }

            // --- End
            
            Finish();
        }
    }
}
