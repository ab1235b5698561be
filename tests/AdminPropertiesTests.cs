/*
 * Checks the admin property actions, which move data between PlayFab admin models and PlayMaker
 * FSM variables. Each test gets an action from ActionHost.Ready, fills its input variables, runs
 * it with Runs, then asserts on its output variables. Reader inputs are wrappers built by Wrap,
 * whose lambda sets the wrapped model. Most index readers get a two-element array with a decoy at
 * 0 and are pointed at index 1, so reading the wrong slot shows up in the values. Builder tests
 * unwrap the wrapper the builder produces. The last tests chain a builder into a reader, or into
 * SetCatalogItems, whose answer and failure are set up through Service.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using UnityEngine;
using Xunit;
using static Actions.Tests.Steps;
using W = WeltaLin.AdminModels;

namespace Actions.Tests
{
    /// <summary>The admin property actions: readers of wrapped models, …FromIndex readers, and builders.</summary>
    public class AdminPropertiesTests
    {
        /// <summary>
        /// A fixed timestamp shared by the model helpers. Date outputs are expected as
        /// Day.ToString() or an offset of it, so the expected text uses the current culture's
        /// default format rather than a fixed pattern.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 4, 5, 6, 7);

        /// <summary>
        /// Boxes each int into an object array, the shape the array outputs are compared against.
        /// Assert.Equal on object arrays compares elements with Equals, so Ints(50, 2) gives boxed
        /// ints 50 and 2, which would not equal boxed uints or longs.
        /// </summary>
        static object[] Ints(params int[] values) { return Array.ConvertAll(values, v => (object)v); }

        // ---- Readers of one wrapped model, and the …FromIndex readers picking element `index` (1, after a decoy) ----

        static W.ContentInfo Content(string key) => Wrap<W.ContentInfo>(w => w.contentInfo = new ContentInfo { Key = key, Size = 2048, LastModified = Day });

        [Fact]
        public void GetContentInfoPropertiesReadsTheContent()
        {
            // A non-index reader: the single wrapper goes into content.Value, and each field of
            // the inner ContentInfo lands in its own output. Size 2048 comes back as an int and
            // LastModified as text.
            var action = ActionHost.Ready(new PVUEActionsAdminGetContentInfoProperties());
            action.content.Value = Content("motd.txt");
            Runs(action);
            Assert.Equal("motd.txt", action.key.Value);
            Assert.Equal(2048, action.size.Value);
            Assert.Equal(Day.ToString(), action.lastModified.Value);
        }

        [Fact]
        public void GetContentInfoPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            // Element 0 carries the key "decoy", so an action that ignored index would write that
            // key and fail the first assertion.
            var contents = new[] { Content("decoy"), Content("level2.json") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetContentInfoPropertiesFromIndex());
            action.contents.Values = contents;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("level2.json", action.key.Value);
            Assert.Equal(2048, action.size.Value);
            Assert.Equal(Day.ToString(), action.lastModified.Value);
            // Assert.Same checks that the store output holds the chosen wrapper instance itself,
            // not a rebuilt one.
            Assert.Same(contents[1], action.storeContentInfo.Value);
        }

        [Fact]
        public void GetAdCampaignAttributionPropertiesFromIndexReadsTheElementAtIndex()
        {
            // The decoy sets only Platform. Reading it would leave the campaign id and the
            // attribution date unset, and three assertions would fail.
            var attributions = new[]
            {
                Wrap<W.AdCampaignAttribution>(w => w.adCampaignAttribution = new AdCampaignAttribution { Platform = "decoy" }),
                Wrap<W.AdCampaignAttribution>(w => w.adCampaignAttribution = new AdCampaignAttribution { Platform = "Adjust", CampaignId = "spring", AttributedAt = Day })
            };
            var action = ActionHost.Ready(new PVUEActionsAdminGetAdCampaignAttributionPropertiesFromIndex());
            action.adCampaignAttributions.Values = attributions;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("Adjust", action.platform.Value);
            Assert.Equal("spring", action.campaignID.Value);
            Assert.Equal(Day.ToString(), action.attributeAt.Value);
            Assert.Same(attributions[1], action.storeAdCampaignAttributions.Value);
        }

        [Fact]
        public void GetApiConditionsPropertiesReadsTheCondition()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetApiConditionsProperties());
            // HasSignatureOrEncryption is an enum in the model and the action puts it in an
            // FsmEnum, so the output's Value is cast back to Conditionals for the comparison.
            action.apiCondition.Value = Wrap<W.ApiCondition>(w => w.apiCondition = new ApiCondition { HasSignatureOrEncryption = Conditionals.True });
            Runs(action);
            Assert.Equal(Conditionals.True, (Conditionals)action.hasSignatureOrEncryption.Value);
        }

        static W.GameModeInfo GameMode(string mode) => Wrap<W.GameModeInfo>(w => w.gameModeInfo = new GameModeInfo { Gamemode = mode, MinPlayerCount = 2, MaxPlayerCount = 8 });

        [Fact]
        public void GetGameModeInfoPropertiesReadsTheFirstElement()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetGameModeInfoProperties());
            // The reader without an index is given an array. Since "ctf" is expected, it must take
            // element 0, and taking "other" from the end would fail.
            action.gameMode.Values = new[] { GameMode("ctf"), GameMode("other") };
            Runs(action);
            Assert.Equal("ctf", action.theGameMode.Value);
            // The builder test further down expects the counts as unsigned values, while this
            // reader hands them back as the FsmInt values 2 and 8.
            Assert.Equal(2, action.minPlayerCount.Value);
            Assert.Equal(8, action.maxPlayerCount.Value);
        }

        [Fact]
        public void GetGameModeInfoPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var modes = new[] { GameMode("decoy"), GameMode("deathmatch") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetGameModeInfoPropertiesFromIndex());
            action.gameModes.Values = modes;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("deathmatch", action.gameMode.Value);
            Assert.Equal(2, action.minPlayerCount.Value);
            Assert.Equal(8, action.maxPlayerCount.Value);
            Assert.Same(modes[1], action.storeGameModeInfo.Value);
        }

        /// <summary>
        /// Only Id differs between segments, and Name and ABTestParent are the same in every call,
        /// so the index test tells the elements apart by segmentID alone.
        /// </summary>
        static W.GetSegmentResult Segment(string id) => Wrap<W.GetSegmentResult>(w => w.getSegmentResult = new GetSegmentResult { Id = id, Name = "Whales", ABTestParent = "ab1" });

        [Fact]
        public void GetSegmentResultPropertiesReadsTheSegment()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetSegmentResultProperties());
            action.segment.Value = Segment("seg1");
            Runs(action);
            Assert.Equal("seg1", action.segmentID.Value);
            Assert.Equal("Whales", action.segmentName.Value);
            Assert.Equal("ab1", action.abTestParent.Value);
        }

        [Fact]
        public void GetGetSegmentResultPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var segments = new[] { Segment("decoy"), Segment("seg2") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetGetSegmentResultPropertiesFromIndex());
            action.segments.Values = segments;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("seg2", action.segmentID.Value);
            Assert.Equal("Whales", action.segmentName.Value);
            Assert.Equal("ab1", action.abTestParent.Value);
            Assert.Same(segments[1], action.storeSegmentsInfo.Value);
        }

        /// <summary>
        /// Every field except Resource and ApiConditions is fixed, so AssertStatement needs only
        /// those two to know which element was read.
        /// </summary>
        static W.PermissionStatement Statement(string resource, ApiCondition condition) => Wrap<W.PermissionStatement>(w => w.permissionStatement =
            new PermissionStatement { Action = "Execute", ApiConditions = condition, Comment = "note", Effect = EffectType.Deny, Principal = "*", Resource = resource });

        /// <summary>
        /// Shared by the plain and the FromIndex statement tests. It takes the output variables as
        /// parameters because both action types expose the same outputs under the same names.
        /// </summary>
        static void AssertStatement(string resource, ApiCondition condition, FsmString action, FsmObject apiConditions, FsmString comment, FsmEnum effect, FsmString principal, FsmString resourceOut)
        {
            Assert.Equal("Execute", action.Value);
            // The condition output must be a W.ApiCondition wrapper around the very ApiCondition
            // passed in, checked by reference.
            Assert.Same(condition, Assert.IsType<W.ApiCondition>(apiConditions.Value).apiCondition);
            Assert.Equal("note", comment.Value);
            // Effect comes out as an FsmEnum and is cast back to EffectType to compare with Deny.
            Assert.Equal(EffectType.Deny, (EffectType)effect.Value);
            Assert.Equal("*", principal.Value);
            Assert.Equal(resource, resourceOut.Value);
        }

        [Fact]
        public void GetPermissionStatementPropertiesReadsTheStatement()
        {
            // A fresh, empty ApiCondition is enough, because only its identity is checked.
            var condition = new ApiCondition();
            var action = ActionHost.Ready(new PVUEActionsAdminGetPermissionStatementProperties());
            action.statement.Value = Statement("pfrn:api--*", condition);
            Runs(action);
            AssertStatement("pfrn:api--*", condition, action.action, action.apiConditions, action.comment, action.effect, action.principal, action.resource);
        }

        [Fact]
        public void GetPermissionStatementPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var condition = new ApiCondition();
            // The decoy has a null condition, so reading index 0 could not pass the reference
            // check on the condition.
            var statements = new[] { Statement("decoy", null), Statement("pfrn:api--/Client/ConfirmPurchase", condition) };
            var action = ActionHost.Ready(new PVUEActionsAdminGetPermissionStatementPropertiesFromIndex());
            action.statements.Values = statements;
            action.index.Value = 1;
            Runs(action);
            AssertStatement("pfrn:api--/Client/ConfirmPurchase", condition, action.action, action.apiConditions, action.comment, action.effect, action.principal, action.resource);
            Assert.Same(statements[1], action.storeStatement.Value);
        }

        /// <summary>
        /// Only PlatformUserId changes between linked accounts. Platform, Username and Email are
        /// the same in every call.
        /// </summary>
        static W.PlayerLinkedAccount Linked(string id) => Wrap<W.PlayerLinkedAccount>(w => w.playerLinkedAccount =
            new PlayerLinkedAccount { Platform = LoginIdentityProvider.Steam, PlatformUserId = id, Username = "ann", Email = "ann@example.com" });

        [Fact]
        public void GetPlayerLinkedAccountPropertiesReadsTheAccount()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetPlayerLinkedAccountProperties());
            action.playerLinkedAccount.Value = Linked("steam-1");
            Runs(action);
            // Platform is the LoginIdentityProvider enum, and the reader reports it by name, so
            // Steam becomes the string "Steam".
            Assert.Equal("Steam", action.platform.Value);
            Assert.Equal("steam-1", action.platformUserID.Value);
            Assert.Equal("ann", action.username.Value);
            Assert.Equal("ann@example.com", action.email.Value);
        }

        [Fact]
        public void GetPlayerLinkedAccountPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var accounts = new[] { Linked("decoy"), Linked("steam-2") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex());
            action.playerLinkedAccounts.Values = accounts;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("Steam", action.platform.Value);
            Assert.Equal("steam-2", action.platformUserID.Value);
            Assert.Equal("ann", action.username.Value);
            Assert.Equal("ann@example.com", action.email.Value);
            Assert.Same(accounts[1], action.storePlayerLinkedAccount.Value);
        }

        /// <summary>
        /// The dates sit at Day, one hour later and seven days later, so each date output can be
        /// told apart. DeactivationTime is null, so the missing-date case is covered too.
        /// </summary>
        static W.PlayerStatisticVersion StatisticVersion(string name) => Wrap<W.PlayerStatisticVersion>(w => w.playerStatisticVersion = new PlayerStatisticVersion
        {
            StatisticName = name, Version = 4, ScheduledActivationTime = Day, ActivationTime = Day.AddHours(1), ScheduledDeactivationTime = Day.AddDays(7),
            DeactivationTime = null, Status = StatisticVersionStatus.Archived, ArchiveDownloadUrl = "https://example.com/a.csv"
        });

        /// <summary>
        /// Shared by the plain and FromIndex statistic version tests. Only the statistic name
        /// varies between elements, and every other output is checked against the fixed values from
        /// StatisticVersion.
        /// </summary>
        static void AssertStatisticVersion(string name, FsmString statisticName, FsmInt version, FsmString scheduledActivation, FsmString activation,
            FsmString scheduledDeactivation, FsmString deactivation, FsmString status, FsmString url)
        {
            Assert.Equal(name, statisticName.Value);
            Assert.Equal(4, version.Value);
            Assert.Equal(Day.ToString(), scheduledActivation.Value);
            Assert.Equal(Day.AddHours(1).ToString(), activation.Value);
            Assert.Equal(Day.AddDays(7).ToString(), scheduledDeactivation.Value);
            // A null DeactivationTime is expected as an empty string.
            Assert.Equal("", deactivation.Value);
            // Status is the StatisticVersionStatus enum, reported by its name.
            Assert.Equal("Archived", status.Value);
            Assert.Equal("https://example.com/a.csv", url.Value);
        }

        [Fact]
        public void GetPlayerStatisticVersionPropertiesReadsTheVersion()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetPlayerStatisticVersionProperties());
            action.playerStatistic.Value = StatisticVersion("kills");
            Runs(action);
            AssertStatisticVersion("kills", action.statisticName, action.version, action.scheduledActivationTime, action.activationTime,
                action.scheduledDeactivationTime, action.deactivationTime, action.archiveStatus, action.archiveDownloadURL);
        }

        [Fact]
        public void GetPlayerStatisticVersionPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var versions = new[] { StatisticVersion("decoy"), StatisticVersion("wins") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetPlayerStatisticVersionPropertiesFromIndex());
            action.playerStatistics.Values = versions;
            action.index.Value = 1;
            Runs(action);
            AssertStatisticVersion("wins", action.statisticName, action.version, action.scheduledActivationTime, action.activationTime,
                action.scheduledDeactivationTime, action.deactivationTime, action.archiveStatus, action.archiveDownloadURL);
            // The store output must hold the wrapper from slot 1 itself.
            Assert.Same(versions[1], action.storeStatistics.Value);
        }

        /// <summary>
        /// Platform is the same for every registration, so only the endpoint ARN tells them apart.
        /// </summary>
        static W.PushNotificationRegistration Registration(string arn) => Wrap<W.PushNotificationRegistration>(w => w.pushNotificationRegistration =
            new PushNotificationRegistration { Platform = PushNotificationPlatform.GoogleCloudMessaging, NotificationEndpointARN = arn });

        [Fact]
        public void GetPushNotificationRegistrationPropertiesReadsTheRegistration()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetPushNotificationRegistrationProperties());
            action.pushNotificationRegistration.Value = Registration("arn:1");
            Runs(action);
            // The PushNotificationPlatform enum value comes out as its name.
            Assert.Equal("GoogleCloudMessaging", action.platform.Value);
            Assert.Equal("arn:1", action.notificationEndPointARN.Value);
        }

        [Fact]
        public void GetPushNotificationRegistrationPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var registrations = new[] { Registration("decoy"), Registration("arn:2") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetPushNotificationRegistrationPropertiesFromIndex());
            action.pushNotificationRegistrations.Values = registrations;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("GoogleCloudMessaging", action.platform.Value);
            Assert.Equal("arn:2", action.notificationEndPointARN.Value);
            Assert.Same(registrations[1], action.storePushNotificationRegistration.Value);
        }

        /// <summary>
        /// The caller supplies the Nodes list, so each test decides how many nodes the nodes output
        /// should hold.
        /// </summary>
        static W.RandomResultTableListing Listing(string tableId, List<ResultTableNode> nodes) => Wrap<W.RandomResultTableListing>(w => w.randomResultTableListing =
            new RandomResultTableListing { CatalogVersion = "v1", TableId = tableId, Nodes = nodes });

        /// <summary>
        /// The nodes output must be an array typed W.ResultTableNode[]. Once each wrapper is
        /// opened, it must match the source list element by element, in order.
        /// </summary>
        static void AssertNodes(List<ResultTableNode> nodes, FsmArray output)
        {
            var wrapped = Assert.IsType<W.ResultTableNode[]>(output.Values);
            Assert.Equal(nodes, Array.ConvertAll(wrapped, w => w.resultTableNode));
        }

        [Fact]
        public void GetRandomResultTableListingPropertiesWrapsEachNode()
        {
            // The two nodes have different ResultItem values, so a reversed or truncated output
            // array would fail AssertNodes.
            var nodes = new List<ResultTableNode> { new ResultTableNode { ResultItem = "sword" }, new ResultTableNode { ResultItem = "loot2" } };
            var action = ActionHost.Ready(new PVUEActionsAdminGetRandomResultTableListingProperties());
            action.randomTables.Value = Listing("loot", nodes);
            Runs(action);
            Assert.Equal("v1", action.catalogVersion.Value);
            Assert.Equal("loot", action.tableID.Value);
            AssertNodes(nodes, action.nodes);
        }

        [Fact]
        public void GetRandomResultTableListingPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var nodes = new List<ResultTableNode> { new ResultTableNode { ResultItem = "gem" } };
            // The decoy's node list is empty, so reading index 0 would give an empty nodes array
            // instead of the one gem node.
            var tables = new[] { Listing("decoy", new List<ResultTableNode>()), Listing("chest", nodes) };
            var action = ActionHost.Ready(new PVUEActionsAdminGetRandomResultTableListingPropertiesFromIndex());
            action.randomTables.Values = tables;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("v1", action.catalogVersion.Value);
            Assert.Equal("chest", action.tableID.Value);
            AssertNodes(nodes, action.nodes);
            Assert.Same(tables[1], action.storeRandomTable.Value);
        }

        /// <summary>
        /// Every node has type TableId and weight 3, and ResultItem is what tells nodes apart.
        /// </summary>
        static W.ResultTableNode Node(string item) => Wrap<W.ResultTableNode>(w => w.resultTableNode =
            new ResultTableNode { ResultItemType = ResultTableNodeType.TableId, ResultItem = item, Weight = 3 });

        [Fact]
        public void GetResultTableNodePropertiesReadsTheNode()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetResultTableNodeProperties());
            action.resultNodes.Value = Node("rare");
            Runs(action);
            // ResultItemType is the ResultTableNodeType enum and comes out as its name.
            Assert.Equal("TableId", action.resultItemType.Value);
            Assert.Equal("rare", action.resultItem.Value);
            Assert.Equal(3, action.weight.Value);
        }

        [Fact]
        public void GetResultTableNodePropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var nodes = new[] { Node("decoy"), Node("epic") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetResultTableNodePropertiesFromIndex());
            action.resultNodes.Values = nodes;
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("TableId", action.resultItemType.Value);
            Assert.Equal("epic", action.resultItem.Value);
            Assert.Equal(3, action.weight.Value);
            Assert.Same(nodes[1], action.storeResultNode.Value);
        }

        /// <summary>
        /// Disabled is true and FriendlyName is fixed for every secret, so only SecretKey varies.
        /// </summary>
        static W.SharedSecret Secret(string key) => Wrap<W.SharedSecret>(w => w.sharedSecret = new SharedSecret { Disabled = true, FriendlyName = "ci", SecretKey = key });

        [Fact]
        public void GetSharedSecretPropertiesReadsAndStoresTheSecret()
        {
            var secret = Secret("s3cr3t");
            var action = ActionHost.Ready(new PVUEActionsAdminGetSharedSecretProperties());
            // This non-index reader is also checked for a store output, which must hold the same
            // wrapper that was passed in.
            action.sharedSecrets.Value = secret;
            Runs(action);
            Assert.True(action.disabled.Value);
            Assert.Equal("ci", action.friendlyName.Value);
            Assert.Equal("s3cr3t", action.secretKey.Value);
            Assert.Same(secret, action.storeSharedSecret.Value);
        }

        [Fact]
        public void GetSharedSecretPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var secrets = new[] { Secret("decoy"), Secret("k2") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetSharedSecretPropertiesFromIndex());
            // The FromIndex variant takes an array through Values, where the plain reader takes
            // one wrapper through Value.
            action.sharedSecrets.Values = secrets;
            action.index.Value = 1;
            Runs(action);
            Assert.True(action.disabled.Value);
            Assert.Equal("ci", action.friendlyName.Value);
            Assert.Equal("k2", action.secretKey.Value);
            Assert.Same(secrets[1], action.storeSharedSecret.Value);
        }

        /// <summary>
        /// Every currency has the same display name and amounts, so only CurrencyCode tells the
        /// elements apart.
        /// </summary>
        static W.VirtualCurrencyData CurrencyData(string code) => Wrap<W.VirtualCurrencyData>(w => w.virtualCurrencyData =
            new VirtualCurrencyData { CurrencyCode = code, DisplayName = "Gold", InitialDeposit = 100, RechargeRate = 5, RechargeMax = 500 });

        /// <summary>
        /// Shared by the plain, FromIndex and read-back currency tests. It expects the amounts set
        /// in CurrencyData: 100, 5 and 500.
        /// </summary>
        static void AssertCurrency(string code, FsmString currencyCode, FsmString displayName, FsmInt initialDeposit, FsmInt rechargeRate, FsmInt rechargeMax)
        {
            Assert.Equal(code, currencyCode.Value);
            Assert.Equal("Gold", displayName.Value);
            Assert.Equal(100, initialDeposit.Value);
            Assert.Equal(5, rechargeRate.Value);
            Assert.Equal(500, rechargeMax.Value);
        }

        // Recharge rate and recharge max are optional on a currency.
        static W.VirtualCurrencyData PlainCurrency() => Wrap<W.VirtualCurrencyData>(w => w.virtualCurrencyData =
            new VirtualCurrencyData { CurrencyCode = "GO", DisplayName = "Gold", InitialDeposit = 100 });

        // An absent amount reads as 0.
        static void AssertPlainCurrency(dynamic action)
        {
            // The cast lets Runs bind at compile time. The members read afterwards go through
            // dynamic dispatch, which lets the plain and the FromIndex currency readers share this
            // check.
            Runs((FsmStateAction)action);
            Assert.Equal("GO", action.currencyCode.Value);
            // The three amount outputs are gathered into one int array, so a single assertion
            // shows all of them. Each dynamic Value is converted to int as it enters the
            // initializer.
            Assert.Equal(new[] { 100, 0, 0 }, new int[] { action.initialDeposit.Value, action.rechargeRate.Value, action.rechargeMax.Value });
        }

        [Fact]
        public void GetVirtualCurrencyDataPropertiesReadsTheCurrency()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetVirtualCurrencyDataProperties());
            action.virtualCurrencyDatas.Value = CurrencyData("GC");
            Runs(action);
            AssertCurrency("GC", action.currencyCode, action.displayName, action.initialDeposit, action.rechargeRate, action.rechargeMax);

            // A second, fresh action reads a currency that lacks the optional amounts, so no value
            // left over from the first run can hide the zeros.
            var plain = ActionHost.Ready(new PVUEActionsAdminGetVirtualCurrencyDataProperties());
            plain.virtualCurrencyDatas.Value = PlainCurrency();
            AssertPlainCurrency(plain);
        }

        [Fact]
        public void GetVirtualCurrencyDataPropertiesFromIndexReadsAndStoresTheElementAtIndex()
        {
            var currencies = new[] { CurrencyData("XX"), CurrencyData("CC") };
            var action = ActionHost.Ready(new PVUEActionsAdminGetVirtualCurrencyDataPropertiesFromIndex());
            action.virtualCurrencyDatas.Values = currencies;
            action.index.Value = 1;
            Runs(action);
            AssertCurrency("CC", action.currencyCode, action.displayName, action.initialDeposit, action.rechargeRate, action.rechargeMax);
            Assert.Same(currencies[1], action.storeVirtualCurrency.Value);

            var plain = ActionHost.Ready(new PVUEActionsAdminGetVirtualCurrencyDataPropertiesFromIndex());
            // Index 1 again, with the full "XX" currency at 0 as the decoy. Reading the wrong slot
            // would give "XX" and the amounts 5 and 500.
            plain.virtualCurrencyDatas.Values = new[] { currencies[0], PlainCurrency() };
            plain.index.Value = 1;
            AssertPlainCurrency(plain);
        }

        [Fact]
        public void GetUserAccountInfoPropertiesReadsTheAccountAndFinishes()
        {
            // The account fills title, private, Steam, Google and custom-id info but has no
            // Facebook info, and LastLogin is null. Both filled and missing sections of the reader
            // are therefore exercised.
            var account = new UserAccountInfo
            {
                PlayFabId = "PF1", Created = Day, Username = "ann",
                TitleInfo = new UserTitleInfo { DisplayName = "Ann", Origination = UserOrigination.CustomId, Created = Day, FirstLogin = Day.AddDays(1), LastLogin = null, isBanned = true },
                PrivateInfo = new UserPrivateAccountInfo { Email = "ann@example.com" },
                SteamInfo = new UserSteamInfo { SteamId = "st1", SteamCountry = "DE", SteamCurrency = Currency.EUR, SteamActivationStatus = TitleActivationStatus.ActivatedSteam },
                GoogleInfo = new UserGoogleInfo { GoogleId = "g1", GoogleEmail = "ann@gmail.example", GoogleGender = "f", GoogleLocale = "de" },
                CustomIdInfo = new UserCustomIdInfo { CustomId = "custom-1" }
            };
            var action = ActionHost.Ready(new PVUEActionsAdminGetUserAccountInfoProperties());
            action.userInfo.Value = Wrap<W.UserAccountInfo>(w => w.userAccountInfo = account);
            // Preset to a non-empty value so the final assertion can tell an untouched output from
            // one that was cleared to empty.
            action.facebookInfoID.Value = "kept";
            Runs(action);
            Assert.Equal("PF1", action.playFabID.Value);
            Assert.Equal(Day.ToString(), action.created.Value);
            Assert.Equal("ann", action.userName.Value);
            Assert.Equal("Ann", action.titleInfoDisplayName.Value);
            // Origination is the UserOrigination enum and comes out as its name, "CustomId".
            Assert.Equal("CustomId", action.titleInfoOrigination.Value);
            Assert.Equal(Day.AddDays(1).ToString(), action.titleInfoFirstLogin.Value);
            // LastLogin is null and is expected as an empty string, while FirstLogin, one day
            // after Day, is formatted normally.
            Assert.Equal("", action.titleInfoLastLogin.Value);
            Assert.True(action.titleInfoIsBanned.Value);
            Assert.Equal("ann@example.com", action.privateInfoEmail.Value);
            // The Steam outputs are checked as one array in the order id, country, currency,
            // activation status. The Currency and TitleActivationStatus enums come out as their
            // names.
            Assert.Equal(new[] { "st1", "DE", "EUR", "ActivatedSteam" },
                new[] { action.steamInfoID.Value, action.steamInfoCountry.Value, action.steamInfoCurrency.Value, action.steamInfoActivation.Value });
            Assert.Equal(new[] { "g1", "ann@gmail.example", "f", "de" },
                new[] { action.googleInfoID.Value, action.googleInfoEmail.Value, action.googleInfoGender.Value, action.googleInfoLocale.Value });
            Assert.Equal("custom-1", action.customIDInfoID.Value);
            // An account with no Facebook link leaves that output as it was.
            Assert.Equal("kept", action.facebookInfoID.Value);
        }

        // ---- Readers of a catalog item picked by index ----

        /// <summary>A catalog with a decoy at 0 and the item at 1; the action reads index 1.</summary>
        static W.CatalogItem[] Catalog(CatalogItem item)
        {
            // The decoy's collections are empty rather than null, and its ItemId differs from
            // every expected value. A reader that takes slot 0 therefore yields empty or wrong
            // outputs instead of the item under test.
            return new[]
            {
                Wrap<W.CatalogItem>(w => w.catalogItem = new CatalogItem { ItemId = "decoy", Tags = new List<string>(), VirtualCurrencyPrices = new Dictionary<string, uint>(), RealCurrencyPrices = new Dictionary<string, uint>() }),
                Wrap<W.CatalogItem>(w => w.catalogItem = item)
            };
        }

        [Fact]
        public void GetPropertiesFromCatalogItemsIndexReadsTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetPropertiesFromCatalogItemsIndex());
            // The flags are set to true, false, true, so each bool output is checked against a
            // value that differs from its neighbour.
            action.catalog.Values = Catalog(new CatalogItem
            {
                ItemId = "sword", ItemClass = "weapon", CatalogVersion = "v1", ItemImageUrl = "https://example.com/s.png",
                Tags = new List<string> { "sharp" }, IsStackable = true, IsTradable = false, CanBecomeCharacter = true
            });
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("sword", action.itemID.Value);
            Assert.Equal("weapon", action.itemClass.Value);
            Assert.Equal("v1", action.catalogVersion.Value);
            Assert.Equal("https://example.com/s.png", action.itemUrl.Value);
            // The Tags list comes out as an object array in its original order.
            Assert.Equal(new object[] { "sharp" }, action.tags.Values);
            Assert.True(action.isStackable.Value);
            Assert.False(action.isTradable.Value);
            Assert.True(action.canBecomeCharacter.Value);
        }

        [Fact]
        public void GetDisplayedFromCatalogItemsIndexReadsTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetDisplayedFromCatalogItemsIndex());
            action.catalog.Values = Catalog(new CatalogItem { DisplayName = "Sword", Description = "Sharp." });
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("Sword", action.displayName.Value);
            Assert.Equal("Sharp.", action.description.Value);
        }

        [Fact]
        public void GetPricesFromCatalogItemsIndexReadsBothPriceListsOfTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetPricesFromCatalogItemsIndex());
            // The item has two virtual prices and one real price, so the split of each dictionary
            // into a keys array and an amounts array is checked on lists of different lengths.
            action.catalog.Values = Catalog(new CatalogItem
            {
                VirtualCurrencyPrices = new Dictionary<string, uint> { { "GC", 50 }, { "CC", 2 } },
                RealCurrencyPrices = new Dictionary<string, uint> { { "RM", 199 } }
            });
            action.index.Value = 1;
            Runs(action);
            // Keys and amounts come out as parallel arrays in the order the entries were added: GC
            // then CC, with amounts 50 then 2. The uint amounts are expected as boxed ints.
            Assert.Equal(new object[] { "GC", "CC" }, action.VirtualCurrency_Currencies.Values);
            Assert.Equal(Ints(50, 2), action.VirtualCurrency_Amounts.Values);
            Assert.Equal(new object[] { "RM" }, action.RealCurrency_Currencies.Values);
            Assert.Equal(Ints(199), action.RealCurrency_Amounts.Values);
            // A second run on the same action with a new catalog, whose item has no real prices;
            // index stays 1. The real currency output must become empty, so the "RM" from the
            // first run is not left behind.
            action.catalog.Values = Catalog(new CatalogItem { VirtualCurrencyPrices = new Dictionary<string, uint> { { "GC", 50 } } });
            Runs(action);
            Assert.Empty(action.RealCurrency_Currencies.Values);
        }

        [Fact]
        public void GetBundlesFromCatalogItemsIndexReadsTheBundleOfTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetBundlesFromCatalogItemsIndex());
            action.catalogs.Values = Catalog(new CatalogItem { Bundle = new CatalogItemBundleInfo
            {
                BundledItems = new List<string> { "sword", "shield" }, BundledResultTables = new List<string> { "loot" },
                BundledVirtualCurrencies = new Dictionary<string, uint> { { "GC", 10 } }
            } });
            action.index.Value = 1;
            Runs(action);
            Assert.Equal(new object[] { "sword", "shield" }, action.bundleItems.Values);
            Assert.Equal(new object[] { "loot" }, action.bundleResultsTable.Values);
            // The bundled currency dictionary is split into keys and values the same way as the
            // prices: GC and 10.
            Assert.Equal(new object[] { "GC" }, action.BundleVirtualCurrency_Keys.Values);
            Assert.Equal(Ints(10), action.BundleVirtualCurrency_Values.Values);
        }

        [Fact]
        public void GetConsumableFromCatalogItemsReadsTheConsumableOfTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetConsumableFromCatalogItems());
            // Consumable info is set with UsageCount 3, UsagePeriod 3600 and group "potions". The
            // assertions below read each value back from slot 1.
            action.catalog.Values = Catalog(new CatalogItem { Consumable = new CatalogItemConsumableInfo { UsageCount = 3, UsagePeriod = 3600, UsagePeriodGroup = "potions" } });
            action.index.Value = 1;
            Runs(action);
            // isConsumableOrDurable reads "Consumable" for this item, which has Consumable info
            // set.
            Assert.Equal("Consumable", action.isConsumableOrDurable.Value);
            Assert.Equal(3, action.usageCount.Value);
            // UsagePeriod 3600 comes out as the float 3600.
            Assert.Equal(3600f, action.usagePeriod.Value);
            Assert.Equal("potions", action.usagePeriodGroup.Value);
        }

        [Fact]
        public void GetContainersFromCatalogItemsIndexReadsTheContainerOfTheItemAtIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetContainersFromCatalogItemsIndex());
            action.catalog.Values = Catalog(new CatalogItem { Container = new CatalogItemContainerInfo
            {
                KeyItemId = "key", ItemContents = new List<string> { "gem" }, ResultTableContents = new List<string> { "chest" },
                VirtualCurrencyContents = new Dictionary<string, uint> { { "GC", 25 } }
            } });
            action.index.Value = 1;
            Runs(action);
            Assert.Equal("key", action.keyItemId.Value);
            Assert.Equal(new object[] { "gem" }, action.itemContents.Values);
            Assert.Equal(new object[] { "chest" }, action.resultTableContents.Values);
            Assert.Equal(new object[] { "GC" }, action.VirtualCurrencyContents_Keys.Values);
            // The VirtualCurrencyContents dictionary splits into a keys array and a boxed int
            // values array: GC and 25.
            Assert.Equal(Ints(25), action.VirtualCurrencyContents_Values.Values);
        }

        // ---- Builders ----

        [Fact]
        public void SetCatalogItemPropertiesBuildsTheItem()
        {
            // Each part is a wrapper around an empty info object. Only identity matters, because
            // the built item must reference these same inner instances.
            var consumable = Wrap<W.CatalogItemConsumableInfo>(w => w.catalogItemConsumableInfo = new CatalogItemConsumableInfo());
            var container = Wrap<W.CatalogItemContainerInfo>(w => w.catalogItemContainerInfo = new CatalogItemContainerInfo());
            var bundle = Wrap<W.CatalogItemBundleInfo>(w => w.catalogItemBundleInfo = new CatalogItemBundleInfo());
            var action = ActionHost.Ready(new PVUEActionsAdminSetCatalogItemProperties());
            action.itemID.Value = "sword";
            action.itemClass.Value = "weapon";
            action.catalogVersion.Value = "v1";
            action.displayName.Value = "Sword";
            action.description.Value = "Sharp.";
            // Currency codes and amounts are given as parallel arrays, and the builder pairs them
            // by position, as the dictionary assertions below show.
            action.VirtualCurrency_Currencies.Values = new[] { "GC", "CC" };
            action.VirtualCurrency_Amounts.Values = Ints(50, 2);
            action.RealCurrency_Currencies.Values = new[] { "RM" };
            action.RealCurrency_Amounts.Values = Ints(199);
            action.tags.Values = new[] { "sharp" };
            // CustomData is passed through as raw text, and the assertion compares it as a string
            // without parsing it.
            action.customData.Value = "{\"edge\":3}";
            action.consumable.Value = consumable;
            action.container.Value = container;
            action.bundle.Value = bundle;
            action.isTradable.Value = true;
            action.itemUrl.Value = "https://example.com/s.png";
            Runs(action);
            // The output must be a W.CatalogItem wrapper, and the assertions then read the PlayFab
            // item inside it.
            var item = Assert.IsType<W.CatalogItem>(action.catalogItem.Value).catalogItem;
            Assert.Equal(new[] { "sword", "weapon", "v1", "Sword", "Sharp.", "{\"edge\":3}", "https://example.com/s.png" },
                new[] { item.ItemId, item.ItemClass, item.CatalogVersion, item.DisplayName, item.Description, item.CustomData, item.ItemImageUrl });
            Assert.Equal(new Dictionary<string, uint> { { "GC", 50 }, { "CC", 2 } }, item.VirtualCurrencyPrices);
            Assert.Equal(new Dictionary<string, uint> { { "RM", 199 } }, item.RealCurrencyPrices);
            Assert.Equal(new[] { "sharp" }, item.Tags);
            // The consumable, container and bundle are checked by reference, so the builder must
            // store the inner objects of the given wrappers, not copies.
            Assert.Same(consumable.catalogItemConsumableInfo, item.Consumable);
            Assert.Same(container.catalogItemContainerInfo, item.Container);
            Assert.Same(bundle.catalogItemBundleInfo, item.Bundle);
            Assert.True(item.IsTradable);
            // IsStackable was never set on the action and is expected to be false.
            Assert.False(item.IsStackable);
        }

        [Fact]
        public void SetGameModeInfoPropertiesBuildsTheGameMode()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetGameModeInfoProperties());
            action.gameModeType.Value = "ctf";
            action.minPlayerCount.Value = 2;
            action.maxPlayerCount.Value = 8;
            Runs(action);
            var mode = Assert.IsType<W.GameModeInfo>(action.gameMode.Value).gameModeInfo;
            Assert.Equal("ctf", mode.Gamemode);
            // The FsmInt counts 2 and 8 are stored in the model as unsigned values, hence the 2u
            // and 8u literals.
            Assert.Equal(2u, mode.MinPlayerCount);
            Assert.Equal(8u, mode.MaxPlayerCount);
        }

        [Fact]
        public void SetItemBundleInfoPropertiesBuildsTheBundle()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetItemBundleInfoProperties());
            action.bundleItems.Values = new[] { "sword", "shield" };
            action.bundleResultsTable.Values = new[] { "loot" };
            action.BundleVirtualCurrency_Keys.Values = new[] { "GC" };
            action.BundleVirtualCurrency_Values.Values = Ints(10);
            Runs(action);
            var bundle = Assert.IsType<W.CatalogItemBundleInfo>(action.bundle.Value).catalogItemBundleInfo;
            Assert.Equal(new[] { "sword", "shield" }, bundle.BundledItems);
            Assert.Equal(new[] { "loot" }, bundle.BundledResultTables);
            // Key GC and value 10 are paired into the BundledVirtualCurrencies dictionary.
            Assert.Equal(new Dictionary<string, uint> { { "GC", 10 } }, bundle.BundledVirtualCurrencies);
        }

        [Fact]
        public void SetItemConsumableInfoPropertiesBuildsTheConsumable()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetItemConsumableInfoProperties());
            action.usageCount.Value = 3;
            // usagePeriod is a float input: 3600f becomes UsagePeriod 3600 as an unsigned value,
            // and usageCount 3 becomes 3u.
            action.usagePeriod.Value = 3600f;
            action.usagePeriodGroup.Value = "potions";
            Runs(action);
            var consumable = Assert.IsType<W.CatalogItemConsumableInfo>(action.consumable.Value).catalogItemConsumableInfo;
            Assert.Equal(3u, consumable.UsageCount);
            Assert.Equal(3600u, consumable.UsagePeriod);
            Assert.Equal("potions", consumable.UsagePeriodGroup);
        }

        [Fact]
        public void SetItemContainerInfoPropertiesBuildsTheContainer()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetItemContainerInfoProperties());
            action.keyItemId.Value = "key";
            action.itemContents.Values = new[] { "gem" };
            action.resultTableContents.Values = new[] { "chest" };
            action.VirtualCurrencyContents_Keys.Values = new[] { "GC", "CC" };
            // Two keys and two values, so pairing by position is checked beyond a single entry:
            // GC→25 and CC→1.
            action.VirtualCurrencyContents_Values.Values = Ints(25, 1);
            Runs(action);
            var container = Assert.IsType<W.CatalogItemContainerInfo>(action.container.Value).catalogItemContainerInfo;
            Assert.Equal("key", container.KeyItemId);
            Assert.Equal(new[] { "gem" }, container.ItemContents);
            Assert.Equal(new[] { "chest" }, container.ResultTableContents);
            Assert.Equal(new Dictionary<string, uint> { { "GC", 25 }, { "CC", 1 } }, container.VirtualCurrencyContents);
        }

        [Fact]
        public void SetItemGrantPropertiesBuildsOneGrantPerRow()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetItemGrantProperties());
            // The rows are plain objects assigned to the array field, and the string literals
            // become FsmString through PlayMaker's implicit conversion. One row must produce
            // exactly one grant.
            action.itemGrants = new[]
            {
                new PVUEActionsAdminSetItemGrantProperties.ItemGrants
                {
                    playfabID = "PF1", itemID = "sword", annotation = "gift", characterID = "ch1",
                    Data_Keys = new FsmString[] { "k1", "k2" }, Data_Values = new FsmString[] { "v1", "v2" }, KeysToRemove = new FsmString[] { "old" }
                }
            };
            Runs(action);
            // Assert.Single fails if the output array holds any count other than one. The result
            // is a W.ItemGrant[] whose one wrapper holds the built grant.
            var grant = Assert.Single(Assert.IsType<W.ItemGrant[]>(action.itemGrantResults.Values)).itemGrant;
            Assert.Equal(new[] { "PF1", "sword", "gift", "ch1" }, new[] { grant.PlayFabId, grant.ItemId, grant.Annotation, grant.CharacterId });
            // Data_Keys and Data_Values pair by position into Data, giving k1→v1 and k2→v2.
            // KeysToRemove carries over its one entry.
            Assert.Equal(new Dictionary<string, string> { { "k1", "v1" }, { "k2", "v2" } }, grant.Data);
            Assert.Equal(new[] { "old" }, grant.KeysToRemove);
        }

        [Fact]
        public void SetRandomResultTablePropertiesBuildsTheTableFromTheNodesInOrder()
        {
            var nodes = new[] { Node("a"), Node("b") };
            var action = ActionHost.Ready(new PVUEActionsAdminSetRandomResultTableProperties());
            action.tableID.Value = "loot";
            // The input is an array of node wrappers, and the table must hold their inner nodes in
            // the same order.
            action.resultNodes.Values = nodes;
            Runs(action);
            var table = Assert.IsType<W.RandomResultTable>(action.randomResultTable.Value).randomResultTable;
            Assert.Equal("loot", table.TableId);
            Assert.Equal(new[] { nodes[0].resultTableNode, nodes[1].resultTableNode }, table.Nodes);
        }

        [Fact]
        public void SetResultTableNodePropertiesBuildsTheNode()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetResultTableNodeProperties());
            // resultItemType is an FsmEnum set directly to the enum value. The built node must
            // carry that same enum value, ResultItem "rare" and Weight 3.
            action.resultItemType.Value = ResultTableNodeType.TableId;
            action.resultItem.Value = "rare";
            action.weight.Value = 3;
            Runs(action);
            var node = Assert.IsType<W.ResultTableNode>(action.resultTableNode.Value).resultTableNode;
            Assert.Equal(ResultTableNodeType.TableId, node.ResultItemType);
            Assert.Equal("rare", node.ResultItem);
            Assert.Equal(3, node.Weight);
        }

        [Fact]
        public void SetRevokeInventoryItemPropertiesWrapsACopyOfEachItem()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetRevokeInventoryItemProperties());
            // items holds plain RevokeInventoryItem objects rather than FSM variables.
            action.items = new[] { new RevokeInventoryItem { PlayFabId = "PF1", ItemInstanceId = "inst1", CharacterId = "ch1" } };
            Runs(action);
            var revoke = Assert.Single(Assert.IsType<W.RevokeInventoryItem[]>(action.itemResults.Values)).revokeInventoryItem;
            // Assert.NotSame shows that the wrapper holds a different RevokeInventoryItem, and the
            // next line checks that its three fields match the input.
            Assert.NotSame(action.items[0], revoke);
            Assert.Equal(new[] { "PF1", "inst1", "ch1" }, new[] { revoke.PlayFabId, revoke.ItemInstanceId, revoke.CharacterId });
        }

        [Fact]
        public void SetStoreItemPropertiesBuildsTheItemWithBothPriceLists()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetStoreItemProperties());
            action.itemID.Value = "sword";
            // Each price list is a keys array and a values array paired by position: GC→40 and
            // RM→199.
            action.VirtualCurrency_Keys.Values = new[] { "GC" };
            action.VirtualCurrency_Values.Values = Ints(40);
            action.RealCurrency_Keys.Values = new[] { "RM" };
            action.RealCurrency_Values.Values = Ints(199);
            Runs(action);
            var item = Assert.IsType<W.StoreItem>(action.storeItem.Value).storeItem;
            Assert.Equal("sword", item.ItemId);
            Assert.Equal(new Dictionary<string, uint> { { "GC", 40 } }, item.VirtualCurrencyPrices);
            Assert.Equal(new Dictionary<string, uint> { { "RM", 199 } }, item.RealCurrencyPrices);
        }

        /// <summary>
        /// Builds and runs a virtual currency builder with two rows: a decoy XX with zero amounts
        /// first, then GC. It returns the action after running, and the builder test and the
        /// read-back test share it so both see the same output.
        /// </summary>
        static PVUEActionsAdminSetVirtualCurrencyDataProperties SetCurrencies()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetVirtualCurrencyDataProperties());
            action.virtualCurrencies = new[]
            {
                new PVUEActionsAdminSetVirtualCurrencyDataProperties.VirtualCurrencyDatas { currencyCode = "XX", displayName = "Old", initialDeposit = 0, rechargeRate = 0, rechargeMax = 0 },
                new PVUEActionsAdminSetVirtualCurrencyDataProperties.VirtualCurrencyDatas { currencyCode = "GC", displayName = "Gold", initialDeposit = 100, rechargeRate = 5, rechargeMax = 500 }
            };
            // Runs hands back the action with the type it was given, so the caller can read its
            // outputs directly.
            return Runs(action);
        }

        [Fact]
        public void SetVirtualCurrencyDataPropertiesBuildsOneCurrencyPerRow()
        {
            // There is one wrapper per row, in row order: XX then GC.
            var currencies = Assert.IsType<W.VirtualCurrencyData[]>(SetCurrencies().virtualCurrencyDatas.Values);
            Assert.Equal(new[] { "XX", "GC" }, Array.ConvertAll(currencies, c => c.virtualCurrencyData.CurrencyCode));
            var gold = currencies[1].virtualCurrencyData;
            Assert.Equal("Gold", gold.DisplayName);
            // The model keeps the amounts as int?, so the expected array is an int?[] holding 100,
            // 5 and 500.
            Assert.Equal(new int?[] { 100, 5, 500 }, new[] { gold.InitialDeposit, gold.RechargeRate, gold.RechargeMax });
        }

        // ---- A builder's output read back by the action that takes it ----

        [Fact]
        public void ABuiltBundleAndPricesAreReadBackFromTheBuiltCatalogItem()
        {
            // Builds a bundle, then a catalog item holding that bundle plus one virtual and one
            // real price, then reads both back with the catalog readers.
            var bundle = ActionHost.Ready(new PVUEActionsAdminSetItemBundleInfoProperties());
            bundle.bundleItems.Values = new[] { "sword" };
            bundle.bundleResultsTable.Values = new[] { "loot" };
            bundle.BundleVirtualCurrency_Keys.Values = new[] { "GC" };
            bundle.BundleVirtualCurrency_Values.Values = Ints(10);
            Runs(bundle);
            var build = ActionHost.Ready(new PVUEActionsAdminSetCatalogItemProperties());
            build.itemID.Value = "kit";
            build.VirtualCurrency_Currencies.Values = new[] { "GC" };
            build.VirtualCurrency_Amounts.Values = Ints(50);
            build.RealCurrency_Currencies.Values = new[] { "RM" };
            build.RealCurrency_Amounts.Values = Ints(199);
            // The bundle wrapper produced by the first action is handed to the catalog builder as
            // it is.
            build.bundle.Value = bundle.bundle.Value;
            Runs(build);
            // The catalog holds only this item, so the readers below must find it at slot 0; their
            // index is not set here.
            var catalog = new[] { (W.CatalogItem)build.catalogItem.Value };

            var bundles = ActionHost.Ready(new PVUEActionsAdminGetBundlesFromCatalogItemsIndex());
            bundles.catalogs.Values = catalog;
            Runs(bundles);
            Assert.Equal(new object[] { "sword" }, bundles.bundleItems.Values);
            Assert.Equal(new object[] { "loot" }, bundles.bundleResultsTable.Values);
            Assert.Equal(Ints(10), bundles.BundleVirtualCurrency_Values.Values);

            var prices = ActionHost.Ready(new PVUEActionsAdminGetPricesFromCatalogItemsIndex());
            prices.catalog.Values = catalog;
            Runs(prices);
            Assert.Equal(new object[] { "GC" }, prices.VirtualCurrency_Currencies.Values);
            Assert.Equal(Ints(50), prices.VirtualCurrency_Amounts.Values);
            Assert.Equal(new object[] { "RM" }, prices.RealCurrency_Currencies.Values);
            Assert.Equal(Ints(199), prices.RealCurrency_Amounts.Values);
        }

        [Fact]
        public void BuiltCurrenciesAreReadBackByIndex()
        {
            // The values come straight from the builder, with GC at index 1 after the XX row.
            var currencies = SetCurrencies().virtualCurrencyDatas.Values;
            var action = ActionHost.Ready(new PVUEActionsAdminGetVirtualCurrencyDataPropertiesFromIndex());
            action.virtualCurrencyDatas.Values = currencies;
            action.index.Value = 1;
            Runs(action);
            AssertCurrency("GC", action.currencyCode, action.displayName, action.initialDeposit, action.rechargeRate, action.rechargeMax);
            // The store output of the reader must be the builder's own wrapper from index 1.
            Assert.Same(currencies[1], action.storeVirtualCurrency.Value);
        }

        [Fact]
        public void ABuiltNodeIsReadBackWithItsTypeName()
        {
            var build = ActionHost.Ready(new PVUEActionsAdminSetResultTableNodeProperties());
            // ItemId is used here instead of the TableId used elsewhere, which shows that the name
            // comes from the enum value actually set.
            build.resultItemType.Value = ResultTableNodeType.ItemId;
            build.resultItem.Value = "sword";
            build.weight.Value = 7;
            Runs(build);
            var read = ActionHost.Ready(new PVUEActionsAdminGetResultTableNodeProperties());
            // The builder's output wrapper feeds the reader directly.
            read.resultNodes.Value = build.resultTableNode.Value;
            Runs(read);
            Assert.Equal("ItemId", read.resultItemType.Value);
            Assert.Equal("sword", read.resultItem.Value);
            Assert.Equal(7, read.weight.Value);
        }

        // ---- A builder's output sent by the API action that takes it, and a failed call ----

        static PVUEActionsAdminSetCatalogItems SetBuiltItem()
        {
            // Builds a catalog item with only an id and one tag, and puts it into a
            // SetCatalogItems action for version v1. The action is returned without running, so
            // each test can set up Service first. errorEvent gives the failure path an event to
            // send.
            var build = ActionHost.Ready(new PVUEActionsAdminSetCatalogItemProperties());
            build.itemID.Value = "kit";
            build.tags.Values = new[] { "starter" };
            Runs(build);
            var set = ActionHost.Ready(new PVUEActionsAdminSetCatalogItems());
            set.CatalogVersion.Value = "v1";
            set.Catalog.Values = new[] { (W.CatalogItem)build.catalogItem.Value };
            set.errorEvent = new FsmEvent("error");
            return set;
        }

        [Fact]
        public void ABuiltCatalogItemIsSentBySetCatalogItems()
        {
            var set = SetBuiltItem();
            // Registers an answer for the /Admin/SetCatalogItems call. The handler checks that the
            // request carries version v1 and exactly the built item with its tag, then replies
            // with an empty response.
            Service.Answers<UpdateCatalogItemsRequest>("/Admin/SetCatalogItems", request =>
            {
                Assert.Equal("v1", request.CatalogVersion);
                Assert.Equal("kit", Assert.Single(request.Catalog).ItemId);
                Assert.Equal(new[] { "starter" }, request.Catalog[0].Tags);
                return new EmptyResponse();
            });
            // Running the action sends the request, and the handler's assertions are checked at
            // that point.
            Runs(set);
        }

        [Fact]
        public void AFailedSetCatalogItemsWritesTheErrorAndDoesNotFinish()
        {
            var set = SetBuiltItem();
            // The next service call fails with InvalidParams.
            Service.Fails(PlayFab.PlayFabErrorCode.InvalidParams);
            // OnEnter is called directly instead of Runs, and then the error output, the sent
            // events and Finished are read.
            set.OnEnter();
            // The error code is written to the error output as its enum name.
            Assert.Equal("InvalidParams", set.error.Value);
            // Exactly one event is sent, and it is the "error" event set in SetBuiltItem.
            Assert.Equal("error", Assert.Single(set.Fsm.EventsSent).Name);
            // The failed call leaves the action unfinished.
            Assert.False(set.Finished);
        }
    }
}
