/*
 * Checks the server-side PlayMaker property actions. Getters unpack a wrapped PlayFab server model
 * into separate FSM variables, setters pack FSM inputs into arrays of wrapped models, and BanUsers
 * sends what a setter built. The getters come in pairs: one reads a single wrapper from an
 * FsmObject, and its FromIndex twin reads element index of an FsmArray built by Pair and must also
 * put that very element into its store variable. The model builders stamp the index into each
 * field so that a read of the wrong element fails. The Plain variants check what unset links and
 * collections turn into, and the last tests chain a setter's output into BanUsers against a canned
 * reply or failure.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using UnityEngine;
using Xunit;
using static Actions.Tests.Steps;
using W = WeltaLin.ServerModels;

namespace Actions.Tests
{
    public class ServerPropertiesTests
    {

        // Two wrapped models, as an API action leaves them in an array; the FromIndex tests pick index 1.
        static T[] Pair<T>(Func<int, T> make)
        {
            // make runs for 0 and then for 1, so element i carries suffix i and a FromIndex read
            // of index 1 can be told apart from index 0.
            return new[] { make(0), make(1) };
        }

        static FsmString[] Strings(params string[] values)
        {
            // Turns plain values into the FsmString elements that the setters' parallel array
            // inputs take.
            return Array.ConvertAll(values, v => new FsmString { Value = v });
        }

        static FsmInt[] Ints(params int[] values)
        {
            // Same as Strings, but for the FsmInt array inputs.
            return Array.ConvertAll(values, v => new FsmInt { Value = v });
        }

        static W.AdCampaignAttribution Attribution(int i)
        {
            // CampaignId and Platform end in i, and AttributedAt moves on by i days, so both
            // elements differ in every field.
            return Wrap<W.AdCampaignAttribution>(w => w.adCampaignAttribution = new AdCampaignAttribution { CampaignId = "c" + i, Platform = "p" + i, AttributedAt = new DateTime(2026, 1, 1 + i) });
        }

        [Fact]
        public void GetAdCampaignAttributionPropertiesReadsTheAttribution()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetAdCampaignAttributionProperties());
            action.adCampaignAttribution.Value = Attribution(0);
            action.OnEnter();
            Assert.Equal("c0", action.campaignID.Value);
            Assert.Equal("p0", action.platform.Value);
            // attributeAt is a string holding the DateTime's ToString in the current culture, not
            // a DateTime.
            Assert.Equal(new DateTime(2026, 1, 1).ToString(), action.attributeAt.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetAdCampaignAttributionPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetAdCampaignAttributionPropertiesFromIndex());
            var pair = Pair(Attribution);
            action.adCampaignAttributions.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("c1", action.campaignID.Value);
            // Assert.Same requires the store variable to hold the selected wrapper instance
            // itself, not a copy or a new wrapper.
            Assert.Same(pair[1], action.storeAdCampaignAttributions.Value);
            Assert.True(action.Finished);
        }

        static W.AwardSteamAchievementItem Achievement(int i)
        {
            // Result is true only for index 1, so the single read expects false and the FromIndex
            // read of element 1 expects true.
            return Wrap<W.AwardSteamAchievementItem>(w => w.awardSteamAchievementItem = new AwardSteamAchievementItem { PlayFabId = "P" + i, AchievementName = "a" + i, Result = i == 1 });
        }

        [Fact]
        public void GetAwardSteamAchievementItemPropertiesReadsTheItem()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetAwardSteamAchievementItemProperties());
            action.achievement.Value = Achievement(0);
            action.OnEnter();
            Assert.Equal("P0", action.playfabID.Value);
            Assert.Equal("a0", action.achievementName.Value);
            // False here comes from Achievement(0) and shows that Result is copied, not defaulted.
            Assert.False(action.result.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetAwardSteamAchievementItemPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetAwardSteamAchievementItemPropertiesFromIndex());
            var pair = Pair(Achievement);
            action.achievements.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("a1", action.achievementName.Value);
            Assert.True(action.result.Value);
            Assert.Same(pair[1], action.storeAchievement.Value);
            Assert.True(action.Finished);
        }

        static W.FriendInfo Friend(int i)
        {
            // Fills every linked-info block plus a profile so that every output is set. Ids and
            // names carry i, while currency and activation status stay the same for both elements.
            return Wrap<W.FriendInfo>(w => w.friendInfo = new FriendInfo
            {
                FriendPlayFabId = "F" + i, Username = "user" + i, TitleDisplayName = "Name" + i, Tags = new List<string> { "t" + i },
                FacebookInfo = new UserFacebookInfo { FacebookId = "fb" + i }, GameCenterInfo = new UserGameCenterInfo { GameCenterId = "gc" + i },
                SteamInfo = new UserSteamInfo { SteamId = "s" + i, SteamCurrency = Currency.USD, SteamActivationStatus = TitleActivationStatus.ActivatedTitleKey },
                Profile = new PlayerProfileModel()
            });
        }

        /// <summary>
        /// Shared checks for both friend actions. The profile output must wrap the model's own
        /// Profile instance, and tags must come back as an object array holding the single tag.
        /// </summary>
        static void AssertFriend(int i, FriendInfo model, string friendId, string steamId, FsmEnum currency, FsmObject profile, FsmArray tags)
        {
            Assert.Equal("F" + i, friendId);
            Assert.Equal("s" + i, steamId);
            Assert.Equal(Currency.USD, currency.Value);
            Assert.Same(model.Profile, Assert.IsType<W.PlayerProfileModel>(profile.Value).playerProfileModel);
            Assert.Equal(new object[] { "t" + i }, tags.Values);
        }

        // A friend added by PlayFab id: no Facebook, Game Center or Steam link and no tags.
        static W.FriendInfo PlainFriend() => Wrap<W.FriendInfo>(w => w.friendInfo = new FriendInfo { FriendPlayFabId = "F1", Username = "ann" });

        /// <summary>
        /// dynamic lets one helper read the same-named fields of both friend action types. Every
        /// link field the plain friend lacks must read as an empty string: an Assert.Equal against
        /// a null entry would fail.
        /// </summary>
        static void AssertPlainFriend(dynamic action)
        {
            Assert.Equal(new[] { "F1", "ann", "", "", "", "", "" }, new string[] { action.friendPlayfabId.Value, action.username.Value, action.FacebookInfo_facebookId.Value,
                action.FacebookInfo_fullName.Value, action.GameCenterInfo_GameCenterId.Value, action.SteamInfo_SteamCountry.Value, action.SteamInfo_SteamId.Value });
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetFriendInfoPropertiesReadsTheFriend()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetFriendInfoProperties());
            var friend = Friend(0);
            action.friendInfos.Value = friend;
            action.OnEnter();
            AssertFriend(0, friend.friendInfo, action.friendPlayfabId.Value, action.SteamInfo_SteamId.Value, action.SteamInfo_SteamCurrency, action.profile, action.tags);
            // The activation status enum is written as an FsmEnum value.
            Assert.Equal(TitleActivationStatus.ActivatedTitleKey, action.SteamInfo_SteamActivationStatus.Value);
            Assert.True(action.Finished);

            // A fresh action reads a friend with no links and no tags, so the null Facebook, Game
            // Center and Steam blocks are exercised.
            var plain = ActionHost.Ready(new PVUEActionsServerGetFriendInfoProperties());
            plain.friendInfos.Value = PlainFriend();
            plain.OnEnter();
            AssertPlainFriend(plain);
        }

        [Fact]
        public void GetFriendInfoPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetFriendInfoPropertiesFromIndex());
            var pair = Pair(Friend);
            action.friendInfos.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            AssertFriend(1, pair[1].friendInfo, action.friendPlayfabId.Value, action.SteamInfo_SteamId.Value, action.SteamInfo_SteamCurrency, action.profile, action.tags);
            // This check reaches into the Facebook block, which the shared helper leaves out.
            Assert.Equal("fb1", action.FacebookInfo_facebookId.Value);
            Assert.Same(pair[1], action.storeFriendInfo.Value);
            Assert.True(action.Finished);

            var plain = ActionHost.Ready(new PVUEActionsServerGetFriendInfoPropertiesFromIndex());
            // A full friend sits at index 0, so reading the wrong element would fill the link
            // fields that AssertPlainFriend expects to be empty.
            plain.friendInfos.Values = new[] { pair[0], PlainFriend() };
            plain.index.Value = 1;
            plain.OnEnter();
            AssertPlainFriend(plain);
        }

        static W.PlayerLinkedAccount Linked(int i)
        {
            // Platform is an enum, and the other fields end in i so that the two elements differ.
            return Wrap<W.PlayerLinkedAccount>(w => w.playerLinkedAccount = new PlayerLinkedAccount { Platform = LoginIdentityProvider.Steam, PlatformUserId = "u" + i, Username = "n" + i, Email = i + "@x" });
        }

        [Fact]
        public void GetPlayerLinkedAccountPropertiesReadsTheAccount()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerLinkedAccountProperties());
            action.playerLinkedAccount.Value = Linked(0);
            action.OnEnter();
            // The platform enum is written out as its name.
            Assert.Equal("Steam", action.platform.Value);
            Assert.Equal("u0", action.platformUserID.Value);
            Assert.Equal("0@x", action.email.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPlayerLinkedAccountPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerLinkedAccountPropertiesFromIndex());
            var pair = Pair(Linked);
            action.playerLinkedAccounts.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("n1", action.username.Value);
            Assert.Same(pair[1], action.storePlayerLinkedAccount.Value);
            Assert.True(action.Finished);
        }

        static W.PlayerProfile Profile(int i)
        {
            // Only the kills statistic varies with i (7 + i). Every other collection holds one
            // fixed entry, except PushNotificationRegistrations, which is empty.
            return Wrap<W.PlayerProfile>(w => w.playerProfile = new PlayerProfile
            {
                PlayerId = "P" + i, DisplayName = "Name" + i, TotalValueToDateInUSD = 250,
                Statistics = new Dictionary<string, int> { { "kills", 7 + i } },
                ValuesToDate = new Dictionary<string, uint> { { "USD", 250 } },
                VirtualCurrencyBalances = new Dictionary<string, int> { { "GO", 30 } },
                PushNotificationRegistrations = new List<PushNotificationRegistration>(),
                LinkedAccounts = new List<PlayerLinkedAccount> { new PlayerLinkedAccount() },
                PlayerStatistics = new List<PlayerStatistic> { new PlayerStatistic { Name = "kills" } }
            });
        }

        /// <summary>
        /// Dictionaries come out as parallel key and value arrays. The ValuesToDate value is
        /// expected as a boxed int, because object equality would not match a boxed uint 250 with a
        /// boxed int 250. Linked accounts and player statistics are wrapped one by one, and each
        /// wrapper holds the model's own instance.
        /// </summary>
        static void AssertProfile(PlayerProfile model, FsmArray statisticsValues, FsmArray valuesToDate, FsmArray currencyKeys, FsmArray linked, FsmArray playerStatistics)
        {
            Assert.Equal(new object[] { model.Statistics["kills"] }, statisticsValues.Values);
            Assert.Equal(new object[] { 250 }, valuesToDate.Values);
            Assert.Equal(new object[] { "GO" }, currencyKeys.Values);
            Assert.Same(model.LinkedAccounts[0], Assert.IsType<W.PlayerLinkedAccount[]>(linked.Values)[0].playerLinkedAccount);
            Assert.Same(model.PlayerStatistics[0], Assert.IsType<W.PlayerStatistic[]>(playerStatistics.Values)[0].playerStatistic);
        }

        // A segment profile of a player with no purchases, no currency balances and no statistic versions.
        static W.PlayerProfile PlainProfile() => Wrap<W.PlayerProfile>(w => w.playerProfile = new PlayerProfile { PlayerId = "P3", DisplayName = "bob" });

        /// <summary>
        /// The plain profile has null dictionaries and lists, and each array derived from them must
        /// be empty, not null. Assert.Empty throws on a null collection.
        /// </summary>
        static void AssertPlainProfile(dynamic action)
        {
            Assert.Equal(new[] { "P3", "bob" }, new string[] { action.playerID.Value, action.displayName.Value });
            // These are the six outputs built from ValuesToDate, VirtualCurrencyBalances,
            // PlayerStatistics and Statistics, all of which are unset in PlainProfile.
            foreach (FsmArray array in new FsmArray[] { action.ValuesToDate_Keys, action.ValuesToDate_Values, action.VirtualCurrencyBalances_Keys,
                action.VirtualCurrencyBalances_Values, action.playerStatistics, action.Statistics_Values })
            {
                Assert.Empty(array.Values);
            }
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPlayerProfilePropertiesReadsTheProfileAndWrapsItsLists()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerProfileProperties());
            var profile = Profile(0);
            action.playerProfile.Value = profile;
            action.OnEnter();
            Assert.Equal("P0", action.playerID.Value);
            // The uint TotalValueToDateInUSD is read back as the integer 250.
            Assert.Equal(250, action.totalValueToDateInUSD.Value);
            AssertProfile(profile.playerProfile, action.Statistics_Values, action.ValuesToDate_Values, action.VirtualCurrencyBalances_Keys, action.linkedAccounts, action.playerStatistics);
            Assert.True(action.Finished);

            // A fresh action runs the empty-collections case so that nothing carries over from the
            // full profile above.
            var plain = ActionHost.Ready(new PVUEActionsServerGetPlayerProfileProperties());
            plain.playerProfile.Value = PlainProfile();
            plain.OnEnter();
            AssertPlainProfile(plain);
        }

        [Fact]
        public void GetPlayerProfilePropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerProfilePropertiesFromIndex());
            var pair = Pair(Profile);
            action.playerProfiles.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("Name1", action.displayName.Value);
            // The helper gets element 1's own model, so the instance checks tie the wrapped lists
            // to that element.
            AssertProfile(pair[1].playerProfile, action.Statistics_Values, action.ValuesToDate_Values, action.VirtualCurrencyBalances_Keys, action.linkedAccounts, action.playerStatistics);
            Assert.Same(pair[1], action.storePlayerProfile.Value);
            Assert.True(action.Finished);

            var plain = ActionHost.Ready(new PVUEActionsServerGetPlayerProfilePropertiesFromIndex());
            // A full profile sits at index 0, so reading it by mistake would leave non-empty
            // arrays and fail AssertPlainProfile.
            plain.playerProfiles.Values = new[] { pair[0], PlainProfile() };
            plain.index.Value = 1;
            plain.OnEnter();
            AssertPlainProfile(plain);
        }

        static W.PlayerStatistic Statistic(int i)
        {
            // StatisticValue is 10 + i, so element 1 reads 11. StatisticVersion is 2 for both
            // elements.
            return Wrap<W.PlayerStatistic>(w => w.playerStatistic = new PlayerStatistic { Id = "id" + i, Name = "kills" + i, StatisticValue = 10 + i, StatisticVersion = 2 });
        }

        [Fact]
        public void GetPlayerStatisticPropertiesReadsTheStatistic()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerStatisticProperties());
            action.playerStatistic.Value = Statistic(0);
            action.OnEnter();
            Assert.Equal("id0", action.statisticID.Value);
            Assert.Equal("kills0", action.statisticName.Value);
            Assert.Equal(10, action.statisticValue.Value);
            Assert.Equal(2, action.statisticVersion.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPlayerStatisticPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerStatisticPropertiesFromIndex());
            var pair = Pair(Statistic);
            action.playerStatistics.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            // 11 can only come from element 1, as Statistic(1) gives 10 + 1.
            Assert.Equal(11, action.statisticValue.Value);
            Assert.Same(pair[1], action.storeStatistic.Value);
            Assert.True(action.Finished);
        }

        static W.PlayerStatisticVersion Version(int i)
        {
            // Version is 3 + i as a uint, so element 0 reads 3 and element 1 reads 4. Status is
            // the same for both.
            return Wrap<W.PlayerStatisticVersion>(w => w.playerStatisticVersion = new PlayerStatisticVersion
            {
                StatisticName = "kills", Version = (uint)(3 + i), ActivationTime = new DateTime(2026, 2, 1), Status = StatisticVersionArchivalStatus.Complete, ArchiveDownloadUrl = "https://archive/" + i
            });
        }

        [Fact]
        public void GetPlayerStatisticVersionPropertiesReadsTheVersionAndItsArchive()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerStatisticVersionProperties());
            action.playerStatistic.Value = Version(0);
            action.OnEnter();
            // The uint Version is read back as the integer 3.
            Assert.Equal(3, action.version.Value);
            Assert.Equal(new DateTime(2026, 2, 1).ToString(), action.activationTime.Value);
            // The archival status enum is written out as its name.
            Assert.Equal("Complete", action.archiveStatus.Value);
            Assert.Equal("https://archive/0", action.archiveDownloadURL.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPlayerStatisticVersionPropertiesFromIndexReadsElementIndexAndItsArchive()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPlayerStatisticVersionPropertiesFromIndex());
            var pair = Pair(Version);
            action.playerStatistics.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal(4, action.version.Value);
            Assert.Equal("Complete", action.archiveStatus.Value);
            Assert.Equal("https://archive/1", action.archiveDownloadURL.Value);
            Assert.Same(pair[1], action.storeStatistics.Value);
            Assert.True(action.Finished);
        }

        static W.PushNotificationRegistration Registration(int i)
        {
            // Only NotificationEndpointARN varies with i. The platform enum is the same for both
            // elements.
            return Wrap<W.PushNotificationRegistration>(w => w.pushNotificationRegistration = new PushNotificationRegistration { Platform = PushNotificationPlatform.GoogleCloudMessaging, NotificationEndpointARN = "arn" + i });
        }

        [Fact]
        public void GetPushNotificationRegistrationPropertiesReadsTheRegistration()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPushNotificationRegistrationProperties());
            action.pushNotificationRegistration.Value = Registration(0);
            action.OnEnter();
            // The platform enum is written out as its name.
            Assert.Equal("GoogleCloudMessaging", action.platform.Value);
            Assert.Equal("arn0", action.notificationEndPointARN.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPushNotificationRegistrationPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetPushNotificationRegistrationPropertiesFromIndex());
            var pair = Pair(Registration);
            action.pushNotificationRegistrations.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("arn1", action.notificationEndPointARN.Value);
            Assert.Same(pair[1], action.storePushNotificationRegistration.Value);
            Assert.True(action.Finished);
        }

        static W.StatisticValue Value(int i)
        {
            // Value is 100 + i, so the FromIndex read of element 1 gives 101. Version is 5 for
            // both.
            return Wrap<W.StatisticValue>(w => w.statisticValue = new StatisticValue { StatisticName = "score", Value = 100 + i, Version = 5 });
        }

        [Fact]
        public void GetStatisticValuePropertiesReadsTheValue()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetStatisticValueProperties());
            action.statistic.Value = Value(0);
            action.OnEnter();
            Assert.Equal("score", action.statisticName.Value);
            Assert.Equal(100, action.value.Value);
            Assert.Equal(5, action.version.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetStatisticValuePropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetStatisticValuePropertiesFromIndex());
            var pair = Pair(Value);
            action.statistics.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal(101, action.value.Value);
            Assert.Same(pair[1], action.storeStatistics.Value);
            Assert.True(action.Finished);
        }

        static W.UserAccountInfo Account(int i)
        {
            // Title, Steam and Google info are set, and FacebookInfo is left null, so the test can
            // check that a missing block is skipped.
            return Wrap<W.UserAccountInfo>(w => w.userAccountInfo = new UserAccountInfo
            {
                PlayFabId = "P" + i, Username = "user" + i, TitleInfo = new UserTitleInfo { DisplayName = "Name" + i, isBanned = false },
                SteamInfo = new UserSteamInfo { SteamId = "s" + i, SteamCurrency = Currency.EUR }, GoogleInfo = new UserGoogleInfo { GoogleEmail = i + "@g" }
            });
        }

        [Fact]
        public void GetUserAccountInfoPropertiesReadsOnlyTheLinkedInfosThatAreSet()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetUserAccountInfoProperties());
            action.userInfo.Value = Account(0);
            // A value placed here beforehand must survive OnEnter, which shows that the null
            // FacebookInfo block is never read.
            action.facebookInfoID.Value = "untouched";
            action.OnEnter();
            Assert.Equal("P0", action.playfabIDResponse.Value);
            Assert.Equal("Name0", action.titleInfoDisplayName.Value);
            Assert.Equal("s0", action.steamInfoID.Value);
            // The Steam currency enum is written out as its name.
            Assert.Equal("EUR", action.steamInfoCurrency.Value);
            Assert.Equal("0@g", action.googleInfoEmail.Value);
            Assert.Equal("untouched", action.facebookInfoID.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetUserAccountInfoPropertiesFromIndexReadsElementIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerGetUserAccountInfoPropertiesFromIndex());
            var pair = Pair(Account);
            action.userInfos.Values = pair;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("user1", action.userName.Value);
            Assert.Equal("s1", action.steamInfoID.Value);
            Assert.Same(pair[1], action.storeAccountInfo.Value);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetAdvanedPushPlatformMsgPropertiesBuildsTheMessage()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetAdvanedPushPlatformMsgProperties());
            action.json.Value = "{\"a\":1}";
            // An empty platform wrapper is passed because only the Json of the built message is
            // checked.
            action.platform.Value = ScriptableObject.CreateInstance<W.PushNotificationPlatform>();
            action.OnEnter();
            var message = Assert.IsType<W.AdvancedPushPlatformMsg>(action.advancedPlatform.Value).advancedPushPlatformMsg;
            Assert.Equal("{\"a\":1}", message.Json);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetPushNotificationPackagePropertiesBuildsThePackage()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetPushNotificationPackageProperties());
            action.badge.Value = 3;
            action.message.Value = "Hello";
            action.title.Value = "News";
            action.OnEnter();
            var package = Assert.IsType<W.PushNotificationPackage>(action.pushNotificationPackage.Value).pushNotificationPackage;
            Assert.Equal(3, package.Badge);
            Assert.Equal("Hello", package.Message);
            Assert.Equal("News", package.Title);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetAwardSteamAchievementItemPropertiesPairsTheArraysByIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetAwardSteamAchievementItemProperties());
            // Three parallel arrays, where element i of each goes into achievement item i.
            action.playfabIDs = Strings("P0", "P1");
            action.achievementNames = Strings("a0", "a1");
            action.results = new[] { new FsmBool { Value = false }, new FsmBool { Value = true } };
            action.OnEnter();
            var items = Assert.IsType<W.AwardSteamAchievementItem[]>(action.achievements.Values);
            Assert.Equal("P1", items[1].awardSteamAchievementItem.PlayFabId);
            Assert.Equal("a1", items[1].awardSteamAchievementItem.AchievementName);
            Assert.True(items[1].awardSteamAchievementItem.Result);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetBanRequestPropertiesBuildsOneRequestABan()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetBanRequestProperties());
            // A single BanRequests entry must produce one wrapped BanRequest, with an empty
            // MACAddress.
            action.bans = new[] { new PVUEActionsServerSetBanRequestProperties.BanRequests { playfabID = "P1", IPAddress = "10.0.0.1", MACAddress = "", reason = "cheat", durationInHours = 24 } };
            action.OnEnter();
            var ban = Assert.IsType<W.BanRequest[]>(action.banResults.Values)[0].banRequest;
            Assert.Equal("P1", ban.PlayFabId);
            Assert.Equal("cheat", ban.Reason);
            // The int durationInHours of 24 becomes the uint DurationInHours.
            Assert.Equal(24u, ban.DurationInHours);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetItemGrantPropertiesPairsDataKeysWithValues()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetItemGrantProperties());
            action.itemGrants = new[] { new PVUEActionsServerSetItemGrantProperties.ItemGrants
            {
                // Data_Keys and Data_Values are paired by position into the Data dictionary, so
                // level maps to 3 and color to red. KeysToRemove comes back as a plain string
                // array.
                playfabID = "P1", itemID = "sword", annotation = "gift", characterID = "C1",
                Data_Keys = Strings("level", "color"), Data_Values = Strings("3", "red"), KeysToRemove = Strings("old")
            } };
            action.OnEnter();
            var grant = Assert.IsType<W.ItemGrant[]>(action.itemGrantResults.Values)[0].itemGrant;
            Assert.Equal("sword", grant.ItemId);
            Assert.Equal("C1", grant.CharacterId);
            Assert.Equal(new Dictionary<string, string> { { "level", "3" }, { "color", "red" } }, grant.Data);
            Assert.Equal(new[] { "old" }, grant.KeysToRemove);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetRevokeInventoryItemPropertiesWrapsEachItem()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetRevokeInventoryItemProperties());
            // items takes PlayFab RevokeInventoryItem models directly, and each is wrapped with
            // its fields unchanged.
            action.items = new[] { new RevokeInventoryItem { PlayFabId = "P1", ItemInstanceId = "I1", CharacterId = "C1" } };
            action.OnEnter();
            var item = Assert.IsType<W.RevokeInventoryItem[]>(action.itemResults.Values)[0].revokeInventoryItem;
            Assert.Equal("P1", item.PlayFabId);
            Assert.Equal("I1", item.ItemInstanceId);
            Assert.Equal("C1", item.CharacterId);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetStatisticNameVersionPropertiesPairsNamesWithVersions()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetStatisticNameVersionProperties());
            action.statisticNames = Strings("kills", "score");
            // Names and versions are paired by index, and the int version 2 becomes the uint 2.
            action.versions = Ints(1, 2);
            action.OnEnter();
            var versions = Assert.IsType<W.StatisticNameVersion[]>(action.statisticNameVersions.Values);
            Assert.Equal("score", versions[1].statisticNameVersion.StatisticName);
            Assert.Equal(2u, versions[1].statisticNameVersion.Version);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetStatisticUpdatePropertiesPairsNamesValuesAndVersions()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetStatisticUpdateProperties());
            action.statisticNames = Strings("kills", "score");
            action.values = Ints(5, 900);
            // Names, values and versions are paired by index, so element 1 is score, 900 and
            // version 4 (uint).
            action.versions = Ints(0, 4);
            action.OnEnter();
            var updates = Assert.IsType<W.StatisticUpdate[]>(action.statistics.Values);
            Assert.Equal("score", updates[1].statisticUpdate.StatisticName);
            Assert.Equal(900, updates[1].statisticUpdate.Value);
            Assert.Equal(4u, updates[1].statisticUpdate.Version);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetUpdateBanRequestPropertiesLeavesAnEmptyExpiryUnchanged()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetUpdateBanRequestProperties());
            // The empty expires string must give a null Expires rather than a parsed time, while
            // active still comes through.
            action.bans = new[] { new PVUEActionsServerSetUpdateBanRequestProperties.UpdateBanRequests { banID = "B1", reason = "appeal", expires = "", IPAddress = "", MACAddress = "", permanent = false, active = true } };
            action.OnEnter();
            var ban = Assert.IsType<W.UpdateBanRequest[]>(action.banResults.Values)[0].updateBanRequest;
            Assert.Equal("B1", ban.BanId);
            Assert.Null(ban.Expires);
            Assert.True(ban.Active);
            Assert.True(action.Finished);
        }

        /// <summary>
        /// Builds one ban with the setter and feeds its wrapper array straight into BanUsers's
        /// bans, so the request BanUsers sends comes from the setter's output.
        /// </summary>
        static PVUEActionsServerBanUsers BanBuiltRequest()
        {
            var build = ActionHost.Ready(new PVUEActionsServerSetBanRequestProperties());
            build.bans = new[] { new PVUEActionsServerSetBanRequestProperties.BanRequests { playfabID = "P1", IPAddress = "", MACAddress = "", reason = "cheat", durationInHours = 2 } };
            build.OnEnter();
            var ban = ActionHost.Ready(new PVUEActionsServerBanUsers());
            ban.bans.Values = build.banResults.Values;
            ban.errorEvent = new FsmEvent("error");
            return ban;
        }

        [Fact]
        public void ABuiltBanRequestIsSentByBanUsers()
        {
            var ban = BanBuiltRequest();
            Service.Answers<BanUsersRequest>("/Server/BanUsers", request =>
            {
                // Exactly one ban must reach the service, carrying the fields the setter was
                // given.
                var sent = Assert.Single(request.Bans);
                Assert.Equal("P1", sent.PlayFabId);
                Assert.Equal("cheat", sent.Reason);
                Assert.Equal(2u, sent.DurationInHours);
                // A reply with an empty BanData list is enough for the action to finish.
                return new BanUsersResult { BanData = new List<BanInfo>() };
            });
            ban.OnEnter();
            Assert.True(ban.Finished);
        }

        [Fact]
        public void AFailedBanUsersWritesTheErrorAndDoesNotFinish()
        {
            var ban = BanBuiltRequest();
            // The call fails with InvalidParams. The action must write that code's name into
            // error, send exactly one event, the error event, and not finish.
            Service.Fails(PlayFab.PlayFabErrorCode.InvalidParams);
            ban.OnEnter();
            Assert.Equal("InvalidParams", ban.error.Value);
            Assert.Equal("error", Assert.Single(ban.Fsm.EventsSent).Name);
            Assert.False(ban.Finished);
        }
    }
}
