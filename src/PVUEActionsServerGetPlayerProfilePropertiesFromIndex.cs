/*
 * Takes one PlayerProfile wrapper out of an FsmArray by index, spreads its PlayFab profile over
 * PlayMaker variables and keeps the picked wrapper in storePlayerProfile. Scalars become strings
 * or an int, and each dictionary is split into key and value arrays that pair by position. Each
 * model list becomes an array of new ScriptableObject wrappers. OnEnter does all of this in one
 * pass, rewriting every response output each time, then logs on request and finishes in the same
 * frame.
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
	/// Title Action For Retrieving PlayerProfileModel Properties From Index.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Profile Info using the given index.")]
	public class PVUEActionsServerGetPlayerProfilePropertiesFromIndex : FsmStateAction
	{
        [UIHint(UIHint.Variable), Tooltip("Array of Player Profiles."),
        ArrayEditor(typeof(PlayerProfile)), ActionSection("Request Properties")]
        public FsmArray playerProfiles;
        /// <summary>
        /// Zero-based position in playerProfiles. With five profiles 4 is the last valid value, and
        /// 5 or a negative value makes the lookup throw IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        // --- RESPONSE PROPERTIES

        // From PlayerProfileModel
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

        // From JSON Object.
        [Tooltip("Store the current Player Profile."), UIHint(UIHint.Variable)]
        [ObjectType(typeof(PlayerProfile))]
        public FsmObject storePlayerProfile;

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

            PlayerProfile temp = playerProfiles.Values[index.Value] as PlayerProfile;
            // A null element, or one that is not a PlayerProfile wrapper, leaves temp null, and
            // this line throws NullReferenceException before any output changes.
            PlayFab.ServerModels.PlayerProfile tempPPM = temp.playerProfile;

            // --- Get the properties and Store the current player profile

            // BaseResult 1
            playerID.Value = tempPPM.PlayerId;
            titleID.Value = tempPPM.TitleId;
            displayName.Value = tempPPM.DisplayName;
            publisherID.Value = tempPPM.PublisherId;
            origination.Value = tempPPM.Origination.ToString();
            // Created, LastLogin and BannedUntil become text through their own ToString, so the
            // output follows that type's default format rather than a fixed one.
            created.Value = tempPPM.Created.ToString();
            lastLogin.Value = tempPPM.LastLogin.ToString();
            bannedUntil.Value = tempPPM.BannedUntil.ToString();

            // BaseResult 2
            var tempSEIKeys = tempPPM.Statistics != null ? new List<String>(tempPPM.Statistics.Keys) : new List<String>();
            Statistics_Keys.Values = tempSEIKeys.ToArray();
            var tempSEIValues = tempPPM.Statistics != null ? new List<Int32>(tempPPM.Statistics.Values) : new List<Int32>();
            // The output is an object array, so each int is boxed into a slot one by one.
            Statistics_Values.Values = new object[tempSEIValues.Count];
            for (int i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = tempSEIValues[i];
            }
            // Convert.ToInt32 range-checks the total, so anything above 2147483647 throws
            // OverflowException and leaves the later outputs, including storePlayerProfile,
            // unchanged.
            totalValueToDateInUSD.Value = Convert.ToInt32(tempPPM.TotalValueToDateInUSD);
            var tempVTDKeys = tempPPM.ValuesToDate != null ? new List<String>(tempPPM.ValuesToDate.Keys) : new List<String>();
            ValuesToDate_Keys.Values = tempVTDKeys.ToArray();
            // The elements are converted to Int32 to match the array's declared Int type.
            var tempVTDValues = tempPPM.ValuesToDate != null ? new List<uint>(tempPPM.ValuesToDate.Values) : new List<uint>();
            ValuesToDate_Values.Values = new object[tempVTDValues.Count];
            for (int i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                // Here the conversion is checked, so 3000000000 throws OverflowException rather
                // than wrapping to -1294967296.
                ValuesToDate_Values.Values[i] = Convert.ToInt32(tempVTDValues[i]);
            }
            // ToArray gives the output its own array of the tags. A profile without tags gets an
            // empty array, so no tags from the previously picked profile remain.
            tags.Values = tempPPM.Tags != null ? tempPPM.Tags.ToArray() : new string[0];
            var tempVCBKeys = tempPPM.VirtualCurrencyBalances != null ? new List<String>(tempPPM.VirtualCurrencyBalances.Keys) : new List<String>();
            VirtualCurrencyBalances_Keys.Values = tempVCBKeys.ToArray();
            // Balances are already int, so they are boxed without conversion and pair with
            // VirtualCurrencyBalances_Keys by position.
            var tempVCBValues = tempPPM.VirtualCurrencyBalances != null ? new List<int>(tempPPM.VirtualCurrencyBalances.Values) : new List<int>();
            VirtualCurrencyBalances_Values.Values = new object[tempVCBValues.Count];
            for (int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
            {
                VirtualCurrencyBalances_Values.Values[i] = tempVCBValues[i];
            }
            // A new wrapper is allocated for every item on each entry. A null list yields an
            // empty array.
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

            // This is the wrapper object from the array itself, so storePlayerProfile and
            // playerProfiles[index] refer to the same object. It can be handed to the
            // single-profile action, whose FsmObject takes the same type.
            storePlayerProfile.Value = temp;

            if (log)
            {
                // Written only when log is on and after the wrapper is stored, so it marks that
                // every output was set.
                Debug.Log("PVUELog - Getting Player Profile Properties was successful!");
            }

            // --- End
            
            Finish();
        }
    }
}
