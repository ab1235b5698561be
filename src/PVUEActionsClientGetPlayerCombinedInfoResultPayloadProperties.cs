/*
 * Takes a combined-info payload wrapper from an FSM variable and spreads the PlayFab result inside
 * it across many FSM variables. These cover account and linked-platform fields, inventory, virtual
 * currency and recharge times, user data, read-only data, characters, character inventories, title
 * data, statistics and profile. OnEnter stops early with an error event if the payload variable is
 * empty. Otherwise it hands the account part to TheResults and fills the other sections itself,
 * one after another. Each section is copied only when its part of the result is not null, so
 * sections missing from the result leave their variables as they were. List entries are wrapped in
 * new ScriptableObject instances so FsmArray variables can hold them, and dictionaries become
 * pairs of key and value arrays that line up by index.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves all of the user's different kinds of info.")]
    public class PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties : FsmStateAction
    {
        //==================================================
        //Request Properties
        //==================================================
        [ActionSection("Request Properties")]
        [RequiredField()]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(GetPlayerCombinedInfoResultPayload))]
        [Tooltip("The stored Info Result Payload.")]
        public FsmObject infoResultPayload;
        //==================================================
        //Response Properties - User Account Info
        //==================================================
        [ActionSection("Response Properties - User Account Info")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString accountInfoPlayFabID;

        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString accountInfoCreated;

        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString accountInfoUserName;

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
        /// Receives one ItemInstance wrapper per inventory item, in the same order as the result's
        /// UserInventory list.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(ItemInstance))]
        [Tooltip("Array of inventory items in the user's current inventory.")]
        public FsmArray inventory;
        //==================================================
        //Response Properties - Virtual Currency And Data
        //==================================================
        [ActionSection("Response Properties - Virtual Currency And Data")]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Keys;

        /// <summary>
        /// Pairs with VirtualCurrency_Keys by index: element i is the balance of the currency named
        /// by key i.
        /// </summary>
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Values;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyRecharge_Keys;

        /// <summary>
        /// Pairs with VirtualCurrencyRecharge_Keys by index. Each element wraps the PlayFab
        /// recharge time for the currency named by the matching key.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(VirtualCurrencyRechargeTime))]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyRecharge_Values;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific custom data. Key of Key-Value Pair. (Read Only)")]
        public FsmArray UserData_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(UserDataRecord))]
        [Tooltip("User specific custom data. Value of Key-Value Pair. (Read Only)")]
        public FsmArray UserData_Values;

        /// <summary>
        /// Set only inside the UserData block, so it changes only when UserData itself came back in
        /// the result.
        /// </summary>
        [Tooltip("The version of the UserData that was returned. (Read Only)")]
        public FsmInt userDataVersion;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific read-only data. Key of Key-Value Pair. (Read Only)")]
        public FsmArray UserReadOnlyData_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(UserDataRecord))]
        [Tooltip("User specific read-only data. Value of Key-Value Pair. (Read Only)")]
        public FsmArray UserReadOnlyData_Values;

        /// <summary>
        /// Set only when UserReadOnlyData came back, like userDataVersion is for UserData.
        /// </summary>
        [Tooltip("The version of the Read-Only UserData that was returned. (Read Only)")]
        public FsmInt userReadOnlyDataVersion;
        //==================================================
        //Response Properties - Character Results And Player Stats
        //==================================================
        [ActionSection("Response Properties - Character Results And Player Stats")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(CharacterResult))]
        [Tooltip("List of characters for the user.")]
        public FsmArray characterList;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(CharacterInventory))]
        [Tooltip("Inventories for each character for the user.")]
        public FsmArray characterInventories;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Title data for this title. Key of Key-Value Pair. (Read Only)")]
        public FsmArray TitleData_Keys;

        /// <summary>
        /// Title data values are plain strings, so this array holds the text directly, with no
        /// wrapper objects.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Title data for this title. Value of Key-Value Pair. (Read Only)")]
        public FsmArray TitleData_Values;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticValue))]
        [Tooltip("List of statistics for this player.")]
        public FsmArray playerStatistics;

        /// <summary>
        /// Always set to a new wrapper, even when the result carries no profile; in that case the
        /// wrapper holds null.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.PlayerProfileModel))]
        [Tooltip("The profile of the player. This profile is not guaranteed to be up-to-date. For a new player, this profile will not exist. (Read Only)")]
        public FsmObject playerProfileModel;
        //==================================================
        //Miscellaneous Properties
        //==================================================
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// When on, a success line is written to the Unity console just before the action finishes.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent only when the payload variable is null.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // The error text names the FSM and its active state, so the warning can be traced to
            // one state in the graph.
            if (infoResultPayload.Value == null)
            {
                error.Value = "The '" + Fsm.Name + "' FSM " + Fsm.ActiveStateName + "'s Info Result Payload variable is null! Please recheck states to make sure everything was set correctly and make sure PlayFab properties are set correctly (Client)!";
                // The event is sent and the warning logged before Finish. The return keeps every
                // copy step below from running on an empty payload.
                Fsm.Event(errorEvent);
                Debug.LogWarning(error.Value);
                Finish();
                return;
            }

            // A value of another type passes the null check above but becomes null here, and the
            // next line then throws when it reads the wrapped result.
            GetPlayerCombinedInfoResultPayload theResponsePayload = infoResultPayload.Value as GetPlayerCombinedInfoResultPayload;
            PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload theResults = theResponsePayload.getPlayerCombinedInfoResultPayload;
            //User Account Info
            TheResults(theResults);

            //Player Inventory
            if (theResults.UserInventory != null)
            {
                // The array is sized to UserInventory.Count, and each slot gets a fresh wrapper
                // pointing at the matching PlayFab item, so three items give three wrappers in the
                // same order. When UserInventory is null, the inventory variable keeps its
                // previous array.
                ItemInstance[] storeInventory = new ItemInstance[theResults.UserInventory.Count];
                for (int i = 0; i < theResults.UserInventory.Count; i++)
                {
                    storeInventory[i] = ScriptableObject.CreateInstance<ItemInstance>();
                    storeInventory[i].itemInstance = theResults.UserInventory[i];
                }
                inventory.Values = storeInventory;
            }

            //Virtual Currency And Data

            //User Virtual Currency
            if (theResults.UserVirtualCurrency != null)
            {
                // Both lists are read from the same dictionary, and the code treats them as lined
                // up by index. For example, balances of {"GO": 100, "XP": 5} give keys ["GO",
                // "XP"] and values [100, 5].
                List<string> theVirtualCurrencyKeys = new List<string>(theResults.UserVirtualCurrency.Keys);
                List<int> theVirtualCurrencyValues = new List<int>(theResults.UserVirtualCurrency.Values);

                VirtualCurrency_Keys.Values = theVirtualCurrencyKeys.ToArray();

                // A fresh object array of exactly the new count replaces the old one, so no
                // earlier balances remain beyond it. Each int is boxed into the array.
                VirtualCurrency_Values.Values = new object[theVirtualCurrencyValues.Count];
                for (int i = 0; i < theVirtualCurrencyValues.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(theVirtualCurrencyValues[i]);
                }

                // Recharge times are read only when the recharge dictionary is present; otherwise
                // the recharge variables keep their earlier values.
                if (theResults.UserVirtualCurrencyRechargeTimes != null)
                {
                    // This block sits inside the balance check, so recharge times are copied only
                    // when balances also came back. As with the balances, keys and wrapped values
                    // pair by index.
                    List<string> theVirtualCurrencyRechargeKeys = new List<string>(theResults.UserVirtualCurrencyRechargeTimes.Keys);
                    List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> theVirtualCurrencyRechargeValues = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(theResults.UserVirtualCurrencyRechargeTimes.Values);
                    VirtualCurrencyRecharge_Keys.Values = theVirtualCurrencyRechargeKeys.ToArray();

                    // The array is sized from the dictionary's Count, which matches the length of
                    // the value list built above, so every slot gets filled.
                    VirtualCurrencyRechargeTime[] storeValues = new VirtualCurrencyRechargeTime[theResults.UserVirtualCurrencyRechargeTimes.Count];
                    for (int i = 0; i < theResults.UserVirtualCurrencyRechargeTimes.Count; i++)
                    {
                        storeValues[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
                        storeValues[i].virtualCurrencyRechargeTime = theVirtualCurrencyRechargeValues[i];
                    }
                    VirtualCurrencyRecharge_Values.Values = storeValues;
                }
            }

            //User Data
            if (theResults.UserData != null)
            {
                // UserData keys become the string array, and each UserDataRecord gets a wrapper at
                // the same index, so UserData_Keys[i] names the record in UserData_Values[i].
                List<string> theUserDataKeys = new List<string>(theResults.UserData.Keys);
                List<PlayFab.ClientModels.UserDataRecord> theUserDataValues = new List<PlayFab.ClientModels.UserDataRecord>(theResults.UserData.Values);

                UserData_Keys.Values = theUserDataKeys.ToArray();

                UserDataRecord[] storeValues = new UserDataRecord[theUserDataValues.Count];
                for (int i = 0; i < theUserDataValues.Count; i++)
                {
                    storeValues[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    storeValues[i].userDataRecord = theUserDataValues[i];
                }
                UserData_Values.Values = storeValues;

                // Convert.ToInt32 throws OverflowException if the version lies outside the int
                // range. Because the throw comes after the key and value arrays are set, those
                // arrays would already hold the new data.
                userDataVersion.Value = System.Convert.ToInt32(theResults.UserDataVersion);
            }

            //User Read Only Data
            if (theResults.UserReadOnlyData != null)
            {
                // This uses the same pairing as UserData but writes to the read-only variables and
                // keeps its own version, so the two kinds of data never mix.
                List<string> theUserReadOnlyDataKeys = new List<string>(theResults.UserReadOnlyData.Keys);
                List<PlayFab.ClientModels.UserDataRecord> theUserReadOnlyDataValues = new List<PlayFab.ClientModels.UserDataRecord>(theResults.UserReadOnlyData.Values);

                UserReadOnlyData_Keys.Values = theUserReadOnlyDataKeys.ToArray();

                UserDataRecord[] storeValues = new UserDataRecord[theUserReadOnlyDataValues.Count];
                for (int i = 0; i < theUserReadOnlyDataValues.Count; i++)
                {
                    storeValues[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    storeValues[i].userDataRecord = theUserReadOnlyDataValues[i];
                }
                UserReadOnlyData_Values.Values = storeValues;

                // The same overflow rule applies as for userDataVersion.
                userReadOnlyDataVersion.Value = System.Convert.ToInt32(theResults.UserReadOnlyDataVersion);
            }

            //Character Results And Player Stats
            if (theResults.CharacterList != null)
            {
                // One CharacterResult wrapper is made per character, in list order. A null
                // CharacterList leaves characterList as it was.
                CharacterResult[] storeCharacterResultValues = new CharacterResult[theResults.CharacterList.Count];
                for (int i = 0; i < theResults.CharacterList.Count; i++)
                {
                    storeCharacterResultValues[i] = ScriptableObject.CreateInstance<CharacterResult>();
                    storeCharacterResultValues[i].characterResult = theResults.CharacterList[i];
                }
                characterList.Values = storeCharacterResultValues;
            }

            //Character inventories
            if (theResults.CharacterInventories != null)
            {
                // One CharacterInventory wrapper is made per entry, in list order. If the result
                // has no CharacterInventories, the earlier array stays in place.
                CharacterInventory[] storeCharacterInventoryValues = new CharacterInventory[theResults.CharacterInventories.Count];
                for (int i = 0; i < theResults.CharacterInventories.Count; i++)
                {
                    storeCharacterInventoryValues[i] = ScriptableObject.CreateInstance<CharacterInventory>();
                    storeCharacterInventoryValues[i].characterInventory = theResults.CharacterInventories[i];
                }
                characterInventories.Values = storeCharacterInventoryValues;
            }

            if (theResults.TitleData != null)
            {
                // Title data keys and values are both strings. They are copied straight into new
                // arrays without wrappers and pair by index, like the other dictionaries.
                List<string> theTitleDataKeys = new List<string>(theResults.TitleData.Keys);
                List<string> theTitleDataValues = new List<string>(theResults.TitleData.Values);

                TitleData_Keys.Values = theTitleDataKeys.ToArray();

                TitleData_Values.Values = new object[theTitleDataValues.Count];
                for (int i = 0; i < theTitleDataValues.Count; i++)
                {
                    TitleData_Values.Values[i] = theTitleDataValues[i];
                }
            }

            if (theResults.PlayerStatistics != null)
            {
                // Each PlayFab statistic gets its own StatisticValue wrapper at the same position.
                // Without PlayerStatistics, the previous array remains.
                StatisticValue[] storeStatisticValues = new StatisticValue[theResults.PlayerStatistics.Count];
                for (int i = 0; i < theResults.PlayerStatistics.Count; i++)
                {
                    storeStatisticValues[i] = ScriptableObject.CreateInstance<StatisticValue>();
                    storeStatisticValues[i].statisticValue = theResults.PlayerStatistics[i];
                }
                playerStatistics.Values = storeStatisticValues;
            }

            // Unlike the sections above, this runs without a null check, so playerProfileModel is
            // replaced on every successful run.
            PlayerProfileModel theGivenProfileModel = ScriptableObject.CreateInstance<PlayerProfileModel>();
            theGivenProfileModel.playerProfileModel = theResults.PlayerProfile;
            playerProfileModel.Value = theGivenProfileModel;

            if (log)
            {
                // Logging happens only after every section has been copied, so the message means
                // that all the copy steps ran.
                Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");
            }
            Finish();
        }

        /// <summary>
        /// Copies the account part of the result into the account and linked-platform variables.
        /// Nothing is written when AccountInfo is null. Each linked-platform block is copied only
        /// when present, so a platform that is not linked leaves its variables unchanged rather
        /// than cleared.
        /// </summary>
        private void TheResults(PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload theInfoResult)
        {
            //Payload for the PlayerCombinedInfoRequestParams.InfoRequestParameters - Part of Account Info
            if (theInfoResult.AccountInfo != null)
            {
                accountInfoPlayFabID.Value = theInfoResult.AccountInfo.PlayFabId;
                accountInfoCreated.Value = theInfoResult.AccountInfo.Created.ToString(); //Timestamp
                accountInfoUserName.Value = theInfoResult.AccountInfo.Username;

                // TitleInfo is read without its own null check, so it must be present whenever
                // AccountInfo is.
                titleInfoDisplayName.Value = theInfoResult.AccountInfo.TitleInfo.DisplayName;
                // Origination and the timestamps around it are stored as the text that ToString
                // gives, because the target variables are strings.
                titleInfoOrigination.Value = theInfoResult.AccountInfo.TitleInfo.Origination.ToString();
                titleInfoCreated.Value = theInfoResult.AccountInfo.TitleInfo.Created.ToString(); //Timestamp
                titleInfoFirstLogin.Value = theInfoResult.AccountInfo.TitleInfo.FirstLogin.ToString(); //Timestamp
                titleInfoLastLogin.Value = theInfoResult.AccountInfo.TitleInfo.LastLogin.ToString(); //Timestamp
                // An unset isBanned flag is read as not banned.
                titleInfoIsBanned.Value = theInfoResult.AccountInfo.TitleInfo.isBanned.GetValueOrDefault();

                // When PrivateInfo is absent, privateInfoEmail keeps whatever it held before.
                if (theInfoResult.AccountInfo.PrivateInfo != null)
                {
                    privateInfoEmail.Value = theInfoResult.AccountInfo.PrivateInfo.Email;
                }

                if (theInfoResult.AccountInfo.FacebookInfo != null)
                {
                    facebookInfoID.Value = theInfoResult.AccountInfo.FacebookInfo.FacebookId;
                    facebookInfoName.Value = theInfoResult.AccountInfo.FacebookInfo.FullName;
                }

                if (theInfoResult.AccountInfo.SteamInfo != null)
                {
                    steamInfoID.Value = theInfoResult.AccountInfo.SteamInfo.SteamId;
                    steamInfoCountry.Value = theInfoResult.AccountInfo.SteamInfo.SteamCountry;
                    // Steam currency and activation status are turned into text with ToString so
                    // they fit string variables.
                    steamInfoCurrency.Value = theInfoResult.AccountInfo.SteamInfo.SteamCurrency.ToString();
                    steamInfoActivation.Value = theInfoResult.AccountInfo.SteamInfo.SteamActivationStatus.ToString();
                }

                if (theInfoResult.AccountInfo.GameCenterInfo != null)
                {
                    gameCenterInfoID.Value = theInfoResult.AccountInfo.GameCenterInfo.GameCenterId;
                }

                if (theInfoResult.AccountInfo.IosDeviceInfo != null)
                {
                    iOSInfoDeviceID.Value = theInfoResult.AccountInfo.IosDeviceInfo.IosDeviceId;
                }

                if (theInfoResult.AccountInfo.AndroidDeviceInfo != null)
                {
                    androidInfoDeviceID.Value = theInfoResult.AccountInfo.AndroidDeviceInfo.AndroidDeviceId;
                }

                if (theInfoResult.AccountInfo.KongregateInfo != null)
                {
                    kongregateInfoID.Value = theInfoResult.AccountInfo.KongregateInfo.KongregateId;
                    kongregateInfoName.Value = theInfoResult.AccountInfo.KongregateInfo.KongregateName;
                }

                if (theInfoResult.AccountInfo.PsnInfo != null)
                {
                    PSNInfoAccountID.Value = theInfoResult.AccountInfo.PsnInfo.PsnAccountId;
                    PSNInfoOnlineID.Value = theInfoResult.AccountInfo.PsnInfo.PsnOnlineId;
                }

                if (theInfoResult.AccountInfo.GoogleInfo != null)
                {
                    // All four Google fields are written together, so they always come from the
                    // same GoogleInfo.
                    googleInfoID.Value = theInfoResult.AccountInfo.GoogleInfo.GoogleId;
                    googleInfoEmail.Value = theInfoResult.AccountInfo.GoogleInfo.GoogleEmail;
                    googleInfoGender.Value = theInfoResult.AccountInfo.GoogleInfo.GoogleGender;
                    googleInfoLocale.Value = theInfoResult.AccountInfo.GoogleInfo.GoogleLocale;
                }

                if (theInfoResult.AccountInfo.XboxInfo != null)
                {
                    XBOXInfoID.Value = theInfoResult.AccountInfo.XboxInfo.XboxUserId;
                }

                // Custom ID is the last block. After it, every variable whose block was present
                // holds data from this result.
                if (theInfoResult.AccountInfo.CustomIdInfo != null)
                {
                    customIDInfoID.Value = theInfoResult.AccountInfo.CustomIdInfo.CustomId;
                }
            }
        }
    }
}
