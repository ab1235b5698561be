/*
 * Tests for the Admin player actions. Each test readies an action with ActionHost.Ready, fills its
 * input variables, and registers with Service an answer for the path the action is expected to
 * call. Runs(a) then drives the action. The answer function first checks the request the action
 * built, then returns a result, and the test reads the action's output variables. Model objects
 * are shared or created once, so most checks can use Assert.Same or sequence equality to show that
 * the service's objects reach the action's variables inside their wrappers, in order. The last
 * test sets Service to fail and checks the error path.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using Xunit;
using static Actions.Tests.Steps;
using W = WeltaLin.AdminModels;

namespace Actions.Tests
{
    /// <summary>
    /// Most tests set only the inputs they check. Ready has already replaced every null Fsm
    /// variable with a fresh one and every null FsmArray with an empty array, so assigning .Value
    /// or .Values needs no setup.
    /// </summary>
    public class AdminPlayersTests
    {
        // Helpers shared by the tests below.

        static void Admin<TRequest>(string method, Func<TRequest, object> answer)
        {
            // The path is "/Admin/" plus the method name. For example,
            // Admin<AddPlayerTagRequest>("AddPlayerTag", …) answers "/Admin/AddPlayerTag".
            // TRequest is the request type the answer function receives, so it must match the type
            // the action sends.
            Service.Answers<TRequest>("/Admin/" + method, answer);
        }

        /// <summary>Checks that the array holds one wrapper of TWrapper for each model, in order.</summary>
        static void Wrapped<TWrapper, TModel>(IEnumerable<TModel> models, FsmArray array, Converter<TWrapper, TModel> inner)
        {
            // Assert.IsType needs the exact array type TWrapper[]. An object[] holding wrappers
            // would fail, so this checks the element type of the array the action wrote as well as
            // its contents. ConvertAll maps each wrapper back to its model through inner, and
            // Assert.Equal then compares that list with models position by position.
            Assert.Equal(models, Array.ConvertAll(Assert.IsType<TWrapper[]>(array.Values), inner));
        }

        /// <summary>
        /// One list of two bans, shared by the five ban tests, is used both as the answer's BanData
        /// and as the expected contents of banData.
        /// </summary>
        static readonly List<BanInfo> Bans = new List<BanInfo> { new BanInfo(), new BanInfo() };

        static void BansWrapped(FsmArray banData)
        {
            // Each element of banData must be a W.BanInfo whose banInfo field holds the matching
            // entry of Bans, in the same order.
            Wrapped<W.BanInfo, BanInfo>(Bans, banData, w => w.banInfo);
        }

        /// <summary>
        /// Shared by GetAllSegments and GetPlayerSegments. Both actions are expected to wrap each
        /// GetSegmentResult in a W.GetSegmentResult.
        /// </summary>
        static readonly List<GetSegmentResult> Segments = new List<GetSegmentResult> { new GetSegmentResult(), new GetSegmentResult() };

        /// <summary>
        /// A single instance, so Assert.Same can show that the definition in the answer is the one
        /// found inside the action's wrapper.
        /// </summary>
        static readonly PlayerStatisticDefinition Definition = new PlayerStatisticDefinition();

        static W.PlayerStatisticDefinition DefinitionIn(FsmObject variable)
        {
            // Fails unless the FsmObject holds exactly a W.PlayerStatisticDefinition, and returns
            // it so the caller can check its inner definition.
            return Assert.IsType<W.PlayerStatisticDefinition>(variable.Value);
        }

        // API actions with nothing to return: the request fields they fill.

        [Fact]
        public void AddPlayerTagSendsThePlayerAndTag()
        {
            // These first tests cover actions whose results carry nothing the action writes back.
            // The check is on the request fields alone.
            var a = ActionHost.Ready(new PVUEActionsAdminAddPlayerTag());
            a.playfabID.Value = "P1";
            a.tagName.Value = "vip";
            // The tuple comparison checks both fields at once. A wrong or swapped field fails with
            // both values shown.
            Admin<AddPlayerTagRequest>("AddPlayerTag", r =>
            {
                Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
                return new AddPlayerTagResult();
            });
            // Runs comes from Steps through the using static line. The checks inside the answer
            // only run when the action actually makes the call.
            Runs(a);
        }

        [Fact]
        public void RemovePlayerTagSendsThePlayerAndTag()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminRemovePlayerTag());
            a.playfabID.Value = "P1";
            a.tagName.Value = "vip";
            Admin<RemovePlayerTagRequest>("RemovePlayerTag", r =>
            {
                Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
                return new RemovePlayerTagResult();
            });
            Runs(a);
        }

        [Fact]
        public void DeletePlayerSendsThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminDeletePlayer());
            a.playfabID.Value = "P1";
            Admin<DeletePlayerRequest>("DeletePlayer", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new DeletePlayerResult();
            });
            Runs(a);
        }

        [Fact]
        public void DeletePlayerSharedSecretSendsTheKey()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminDeletePlayerSharedSecret());
            a.secretKey.Value = "S1";
            Admin<DeletePlayerSharedSecretRequest>("DeletePlayerSharedSecret", r =>
            {
                Assert.Equal("S1", r.SecretKey);
                return new DeletePlayerSharedSecretResult();
            });
            Runs(a);
        }

        [Fact]
        public void UpdatePlayerSharedSecretSendsTheKeyNameAndFlag()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdatePlayerSharedSecret());
            a.secretKey.Value = "S1";
            a.friendlyName.Value = "tools";
            // disabled is a plain bool field, not an FsmBool, so it is set directly and must reach
            // the request as true.
            a.disabled = true;
            Admin<UpdatePlayerSharedSecretRequest>("UpdatePlayerSharedSecret", r =>
            {
                Assert.Equal(("S1", "tools", true), (r.SecretKey, r.FriendlyName, r.Disabled));
                return new UpdatePlayerSharedSecretResult();
            });
            Runs(a);
        }

        [Fact]
        public void SetPlayerSecretSendsThePlayerAndSecret()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminSetPlayerSecret());
            a.playFabId.Value = "P1";
            a.playerSecret.Value = "hush";
            Admin<SetPlayerSecretRequest>("SetPlayerSecret", r =>
            {
                Assert.Equal(("P1", "hush"), (r.PlayFabId, r.PlayerSecret));
                return new SetPlayerSecretResult();
            });
            Runs(a);
        }

        [Fact]
        public void ResetPasswordSendsThePasswordAndToken()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminResetPassword());
            a.password.Value = "new-pass";
            a.token.Value = "T1";
            Admin<ResetPasswordRequest>("ResetPassword", r =>
            {
                Assert.Equal(("new-pass", "T1"), (r.Password, r.Token));
                return new ResetPasswordResult();
            });
            Runs(a);
        }

        [Fact]
        public void SendAccountRecoveryEmailSendsTheAddress()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminSendAccountRecoveryEmail());
            a.email.Value = "a@b.c";
            Admin<SendAccountRecoveryEmailRequest>("SendAccountRecoveryEmail", r =>
            {
                Assert.Equal("a@b.c", r.Email);
                return new SendAccountRecoveryEmailResult();
            });
            Runs(a);
        }

        [Fact]
        public void ResetUserStatisticsSendsThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminResetUserStatistics());
            a.playfabID.Value = "P1";
            Admin<ResetUserStatisticsRequest>("ResetUserStatistics", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new ResetUserStatisticsResult();
            });
            Runs(a);
        }

        [Fact]
        public void ResetCharacterStatisticsSendsThePlayerAndCharacter()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminResetCharacterStatistics());
            a.playfabID.Value = "P1";
            a.characterID.Value = "C1";
            Admin<ResetCharacterStatisticsRequest>("ResetCharacterStatistics", r =>
            {
                Assert.Equal(("P1", "C1"), (r.PlayFabId, r.CharacterId));
                return new ResetCharacterStatisticsResult();
            });
            Runs(a);
        }

        [Fact]
        public void RevokeInventoryItemSendsThePlayerCharacterAndInstance()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminRevokeInventoryItem());
            a.playfabID.Value = "P1";
            a.characterID.Value = "C1";
            a.itemInstanceID.Value = "I1";
            Admin<RevokeInventoryItemRequest>("RevokeInventoryItem", r =>
            {
                Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
                return new RevokeInventoryItemResult();
            });
            Runs(a);
        }

        [Fact]
        public void RevokeInventoryItemsUnwrapsTheItemsInOrder()
        {
            var items = new[] { new RevokeInventoryItem(), new RevokeInventoryItem() };
            var a = ActionHost.Ready(new PVUEActionsAdminRevokeInventoryItems());
            // Each item is put into a W.RevokeInventoryItem wrapper. The request is expected to
            // carry the unwrapped items in the same order, compared element by element.
            a.items.Values = Array.ConvertAll(items, i => new W.RevokeInventoryItem { revokeInventoryItem = i });
            Admin<RevokeInventoryItemsRequest>("RevokeInventoryItems", r =>
            {
                Assert.Equal(items, r.Items);
                return new RevokeInventoryItemsResult();
            });
            Runs(a);
        }

        // API actions that write what the service answers.

        [Fact]
        public void AddUserVirtualCurrencyWritesTheNewBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminAddUserVirtualCurrency());
            a.playfabID.Value = "P1";
            a.virtualCurrency.Value = "GD";
            a.amount.Value = 30;
            Admin<AddUserVirtualCurrencyRequest>("AddUserVirtualCurrency", r =>
            {
                Assert.Equal(("P1", "GD", 30), (r.PlayFabId, r.VirtualCurrency, r.Amount));
                // The result's BalanceChange and Balance are 30 and 130 (a balance of 100 plus
                // 30). The test checks that all four result fields are copied into the action's
                // variables, not worked out from the inputs.
                return new ModifyUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GD", BalanceChange = 30, Balance = 130 };
            });
            Runs(a);
            Assert.Equal(("P1", "GD", 30, 130), (a.thePlayfabID.Value, a.virtualCurrencyModified.Value, a.balanceChange.Value, a.balance.Value));
        }

        [Fact]
        public void SubtractUserVirtualCurrencyWritesTheNewBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminSubtractUserVirtualCurrency());
            a.playfabID.Value = "P1";
            a.virtualCurrency.Value = "GD";
            a.amount.Value = 30;
            Admin<SubtractUserVirtualCurrencyRequest>("SubtractUserVirtualCurrency", r =>
            {
                Assert.Equal(("P1", "GD", 30), (r.PlayFabId, r.VirtualCurrency, r.Amount));
                // A subtraction answers with a negative change, −30, and a balance of 70. The sign
                // is expected to pass through into balanceChange unchanged.
                return new ModifyUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GD", BalanceChange = -30, Balance = 70 };
            });
            Runs(a);
            Assert.Equal(("P1", "GD", -30, 70), (a.thePlayfabID.Value, a.virtualCurrencyModified.Value, a.balanceChange.Value, a.balance.Value));
        }

        [Fact]
        public void CreateActionsOnPlayersInSegmentTaskSendsTheTaskAndWritesItsId()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminCreateActionsOnPlayersInSegmentTask());
            a.isActive = true;
            a.name.Value = "weekly";
            a.description.Value = "gift";
            // The schedule string is only passed along; nothing here reads its fields.
            a.schedule.Value = "0 0 * * 1";
            a.Parameter_ActionId.Value = "A1";
            a.Parameter_SegmentId.Value = "S1";
            // The request type is CreateActionsOnPlayerSegmentTaskRequest. The two Parameter_
            // inputs are expected to be gathered into one r.Parameter object.
            Admin<CreateActionsOnPlayerSegmentTaskRequest>("CreateActionsOnPlayersInSegmentTask", r =>
            {
                Assert.Equal((true, "weekly", "gift", "0 0 * * 1"), (r.IsActive, r.Name, r.Description, r.Schedule));
                Assert.Equal(("A1", "S1"), (r.Parameter.ActionId, r.Parameter.SegmentId));
                return new CreateTaskResult { TaskId = "T9" };
            });
            Runs(a);
            // Only the task id the service answered is written back.
            Assert.Equal("T9", a.taskId.Value);
        }

        [Fact]
        public void CreateActionsOnPlayersInSegmentTaskInstanceReadsTheInstance()
        {
            var summary = new ActionsOnPlayersInSegmentTaskSummary();
            var a = ActionHost.Ready(new PVUEActionsAdminCreateActionsOnPlayersInSegmentTaskInstance());
            a.taskInstanceId.Value = "TI1";
            // The action is named Create…TaskInstance, but the test expects a call to
            // GetActionsOnPlayersInSegmentTaskInstance with a GetTaskInstanceRequest.
            Admin<GetTaskInstanceRequest>("GetActionsOnPlayersInSegmentTaskInstance", r =>
            {
                Assert.Equal("TI1", r.TaskInstanceId);
                var parameter = new ActionsOnPlayersInSegmentTaskParameter { ActionId = "A1", SegmentId = "S1" };
                return new GetActionsOnPlayersInSegmentTaskInstanceResult { Parameter = parameter, Summary = summary };
            });
            Runs(a);
            // The answer's Parameter object is expected to be split back into the two separate
            // Parameter_ string variables.
            Assert.Equal(("A1", "S1"), (a.Parameter_ActionId.Value, a.Parameter_SegmentId.Value));
            // The summary is not copied: the very object answered must sit inside the W wrapper in
            // the summary variable.
            Assert.Same(summary, Assert.IsType<W.ActionsOnPlayersInSegmentTaskSummary>(a.summary.Value).actionsOnPlayersInSegmentTaskSummary);
        }

        [Fact]
        public void CreatePlayerSharedSecretWritesTheNewKey()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminCreatePlayerSharedSecret());
            a.friendlyName.Value = "tools";
            Admin<CreatePlayerSharedSecretRequest>("CreatePlayerSharedSecret", r =>
            {
                Assert.Equal("tools", r.FriendlyName);
                return new CreatePlayerSharedSecretResult { SecretKey = "S1" };
            });
            Runs(a);
            Assert.Equal("S1", a.secretKey.Value);
        }

        [Fact]
        public void GetPlayerSharedSecretsWrapsEachSecret()
        {
            var secrets = new List<SharedSecret> { new SharedSecret(), new SharedSecret() };
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerSharedSecrets());
            // This request has no input fields to check, so the answer only returns the two
            // secrets.
            Admin<GetPlayerSharedSecretsRequest>("GetPlayerSharedSecrets", r => new GetPlayerSharedSecretsResult { SharedSecrets = secrets });
            Runs(a);
            Wrapped<W.SharedSecret, SharedSecret>(secrets, a.sharedSecrets, w => w.sharedSecret);
        }

        [Fact]
        public void CreatePlayerStatisticDefinitionSendsTheOptionsAndWrapsTheDefinition()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminCreatePlayerStatisticDefinition());
            a.statisticName.Value = "score";
            // versionChangeInterval and aggregationMethod are plain enum fields on the action.
            // They are assigned directly, not through an Fsm variable.
            a.versionChangeInterval = StatisticResetIntervalOption.Never;
            a.aggregationMethod = StatisticAggregationMethod.Max;
            Admin<CreatePlayerStatisticDefinitionRequest>("CreatePlayerStatisticDefinition", r =>
            {
                Assert.Equal(("score", StatisticResetIntervalOption.Never, StatisticAggregationMethod.Max), (r.StatisticName, r.VersionChangeInterval, r.AggregationMethod));
                return new CreatePlayerStatisticDefinitionResult { Statistic = Definition };
            });
            Runs(a);
            Assert.Same(Definition, DefinitionIn(a.statisticDefinition).playerStatisticDefinition);
        }

        [Fact]
        public void UpdatePlayerStatisticDefinitionSendsTheOptionsAndWrapsTheDefinition()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdatePlayerStatisticDefinition());
            a.statisticName.Value = "score";
            a.versionChangeInterval = StatisticResetIntervalOption.Never;
            a.aggregationMethod = StatisticAggregationMethod.Max;
            Admin<UpdatePlayerStatisticDefinitionRequest>("UpdatePlayerStatisticDefinition", r =>
            {
                Assert.Equal(("score", StatisticResetIntervalOption.Never, StatisticAggregationMethod.Max), (r.StatisticName, r.VersionChangeInterval, r.AggregationMethod));
                return new UpdatePlayerStatisticDefinitionResult { Statistic = Definition };
            });
            Runs(a);
            Assert.Same(Definition, DefinitionIn(a.statisticDefinition).playerStatisticDefinition);
        }

        [Fact]
        public void GetPlayerStatisticDefinitionsWrapsEachDefinition()
        {
            // The shared Definition comes first and a fresh definition second. Wrapped checks both
            // positions, in order.
            var definitions = new List<PlayerStatisticDefinition> { Definition, new PlayerStatisticDefinition() };
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerStatisticDefinitions());
            Admin<GetPlayerStatisticDefinitionsRequest>("GetPlayerStatisticDefinitions", r => new GetPlayerStatisticDefinitionsResult { Statistics = definitions });
            Runs(a);
            Wrapped<W.PlayerStatisticDefinition, PlayerStatisticDefinition>(definitions, a.statisticDefinitions, w => w.playerStatisticDefinition);
        }

        [Fact]
        public void GetPlayerStatisticVersionsWrapsEachVersion()
        {
            var versions = new List<PlayerStatisticVersion> { new PlayerStatisticVersion(), new PlayerStatisticVersion() };
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerStatisticVersions());
            a.statisticName.Value = "score";
            Admin<GetPlayerStatisticVersionsRequest>("GetPlayerStatisticVersions", r =>
            {
                Assert.Equal("score", r.StatisticName);
                return new GetPlayerStatisticVersionsResult { StatisticVersions = versions };
            });
            Runs(a);
            Wrapped<W.PlayerStatisticVersion, PlayerStatisticVersion>(versions, a.playerStatistics, w => w.playerStatisticVersion);
        }

        [Fact]
        public void IncrementPlayerStatisticVersionWrapsTheNewVersion()
        {
            var version = new PlayerStatisticVersion();
            var a = ActionHost.Ready(new PVUEActionsAdminIncrementPlayerStatisticVersion());
            a.statisticName.Value = "score";
            Admin<IncrementPlayerStatisticVersionRequest>("IncrementPlayerStatisticVersion", r =>
            {
                Assert.Equal("score", r.StatisticName);
                return new IncrementPlayerStatisticVersionResult { StatisticVersion = version };
            });
            Runs(a);
            Assert.Same(version, Assert.IsType<W.PlayerStatisticVersion>(a.playerStatistic.Value).playerStatisticVersion);
        }

        [Fact]
        public void GetAllSegmentsWrapsEachSegment()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetAllSegments());
            Admin<GetAllSegmentsRequest>("GetAllSegments", r => new GetAllSegmentsResult { Segments = Segments });
            Runs(a);
            Wrapped<W.GetSegmentResult, GetSegmentResult>(Segments, a.segments, w => w.getSegmentResult);
        }

        [Fact]
        public void GetPlayerSegmentsWrapsThePlayersSegments()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerSegments());
            a.playfabID.Value = "P1";
            Admin<GetPlayersSegmentsRequest>("GetPlayerSegments", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new GetPlayerSegmentsResult { Segments = Segments };
            });
            Runs(a);
            Wrapped<W.GetSegmentResult, GetSegmentResult>(Segments, a.segments, w => w.getSegmentResult);
        }

        [Fact]
        public void GetPlayersInSegmentSendsThePageAndWrapsTheProfiles()
        {
            var profiles = new List<PlayerProfile> { new PlayerProfile(), new PlayerProfile() };
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayersInSegment());
            a.segmentID.Value = "S1";
            a.secondsToLive.Value = 60;
            a.maxBatchSize.Value = 2;
            a.continuationToken.Value = "page1";
            Admin<GetPlayersInSegmentRequest>("GetPlayersInSegment", r =>
            {
                // The u suffixes show that SecondsToLive and MaxBatchSize are unsigned in the
                // request, while the action's inputs are set as FsmInt values 60 and 2.
                Assert.Equal(("S1", 60u, 2u, "page1"), (r.SegmentId, r.SecondsToLive, r.MaxBatchSize, r.ContinuationToken));
                return new GetPlayersInSegmentResult { ProfilesInSegment = 5, ContinuationToken = "page2", PlayerProfiles = profiles };
            });
            Runs(a);
            // The answer's token "page2" goes to continuationTokenResult, a separate variable, so
            // the continuationToken input keeps "page1". ProfilesInSegment 5 goes to
            // profilesInSegment.
            Assert.Equal((5, "page2"), (a.profilesInSegment.Value, a.continuationTokenResult.Value));
            Wrapped<W.PlayerProfile, PlayerProfile>(profiles, a.playerProfiles, w => w.playerProfile);
        }

        [Fact]
        public void GetPlayerIdFromAuthTokenWritesThePlayerId()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerIdFromAuthToken());
            a.token.Value = "T1";
            // tokenType is an FsmEnum, whose Value holds the enum boxed as Enum. The request is
            // expected to carry AuthTokenType.Email as its typed field.
            a.tokenType.Value = AuthTokenType.Email;
            Admin<GetPlayerIdFromAuthTokenRequest>("GetPlayerIdFromAuthToken", r =>
            {
                Assert.Equal(("T1", AuthTokenType.Email), (r.Token, r.TokenType));
                return new GetPlayerIdFromAuthTokenResult { PlayFabId = "P1" };
            });
            Runs(a);
            Assert.Equal("P1", a.playFabId.Value);
        }

        [Fact]
        public void GetPlayerProfileSendsTheConstraintsAndWrapsTheProfile()
        {
            var constraints = new PlayerProfileViewConstraints();
            var profile = new PlayerProfileModel();
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerProfile());
            a.playfabID.Value = "P1";
            // The constraints are given as an FsmObject holding a W wrapper built by Wrap. The
            // request must receive the inner constraints object itself, as Assert.Same checks.
            a.profileContraints.Value = Wrap<W.PlayerProfileViewConstraints>(w => w.playerProfileViewConstraints = constraints);
            Admin<GetPlayerProfileRequest>("GetPlayerProfile", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                Assert.Same(constraints, r.ProfileConstraints);
                return new GetPlayerProfileResult { PlayerProfile = profile };
            });
            Runs(a);
            Assert.Same(profile, Assert.IsType<W.PlayerProfileModel>(a.playerProfileModel.Value).playerProfileModel);
        }

        [Fact]
        public void GetPlayerTagsWritesThePlayerAndTags()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetPlayerTags());
            a.playfabID.Value = "P1";
            // The namespace input is passed to the request's Namespace field unchanged.
            a.nameSpace.Value = "title.1";
            Admin<GetPlayerTagsRequest>("GetPlayerTags", r =>
            {
                Assert.Equal(("P1", "title.1"), (r.PlayFabId, r.Namespace));
                return new GetPlayerTagsResult { PlayFabId = "P1", Tags = new List<string> { "vip", "beta" } };
            });
            Runs(a);
            Assert.Equal("P1", a.thePlayfabID.Value);
            // tags.Values must be exactly a string[] holding the answered tags in list order.
            Assert.Equal(new[] { "vip", "beta" }, Assert.IsType<string[]>(a.tags.Values));
        }

        [Fact]
        public void GetUserAccountInfoLooksUpByTheFirstGivenField()
        {
            var info = new UserAccountInfo();
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserAccountInfo());
            // Both userName and email are set here.
            a.userName.Value = "ann";
            a.email.Value = "a@b.c";
            Admin<LookupUserAccountInfoRequest>("GetUserAccountInfo", r =>
            {
                Assert.Equal("ann", r.Username);
                // Only Username may reach the request. Email, PlayFabId and TitleDisplayName must
                // stay null even though email was given.
                Assert.True(r.Email == null && r.PlayFabId == null && r.TitleDisplayName == null);
                return new LookupUserAccountInfoResult { UserInfo = info };
            });
            Runs(a);
            Assert.Same(info, Assert.IsType<W.UserAccountInfo>(a.userInfo.Value).userAccountInfo);
        }

        [Fact]
        public void GetUserInventoryWritesItemsCurrenciesAndRechargeTimes()
        {
            var items = new List<ItemInstance> { new ItemInstance(), new ItemInstance() };
            var recharge = new VirtualCurrencyRechargeTime();
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserInventory());
            a.playfabID.Value = "P1";
            Admin<GetUserInventoryRequest>("GetUserInventory", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new GetUserInventoryResult
                {
                    PlayFabId = "P1", Inventory = items,
                    VirtualCurrency = new Dictionary<string, int> { { "GD", 100 }, { "SV", 7 } },
                    VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { { "EN", recharge } }
                };
            });
            Runs(a);
            Assert.Equal("P1", a.thePlayfabID.Value);
            Wrapped<W.ItemInstance, ItemInstance>(items, a.inventory, w => w.itemInstance);
            Assert.Equal(new[] { "GD", "SV" }, a.VirtualCurrency_Keys.Values);
            // The balances are compared with an object array of boxed ints. Ready gives Int arrays
            // an object[] for the same reason: ints are held boxed.
            Assert.Equal(new object[] { 100, 7 }, a.VirtualCurrency_Values.Values);
            Assert.Equal(new[] { "EN" }, a.VirtualCurrencyRecharge_Keys.Values);
            // The recharge values are wrapped like other models. With one entry, the keys array
            // and the wrapped values array each have length 1.
            Wrapped<W.VirtualCurrencyRechargeTime, VirtualCurrencyRechargeTime>(new[] { recharge }, a.VirtualCurrencyRecharge_Values, w => w.virtualCurrencyRechargeTime);
        }

        [Fact]
        public void GrantItemsToUsersUnwrapsTheGrantsAndWrapsTheResults()
        {
            var grants = new[] { new ItemGrant(), new ItemGrant() };
            var granted = new List<GrantedItemInstance> { new GrantedItemInstance() };
            var a = ActionHost.Ready(new PVUEActionsAdminGrantItemsToUsers());
            // The grants go in wrapped in W.ItemGrant. The request must hold the unwrapped grants
            // in order, along with the catalog version.
            a.itemGrants.Values = Array.ConvertAll(grants, g => new W.ItemGrant { itemGrant = g });
            a.catalogVersion.Value = "v1";
            Admin<GrantItemsToUsersRequest>("GrantItemsToUsers", r =>
            {
                Assert.Equal("v1", r.CatalogVersion);
                Assert.Equal(grants, r.ItemGrants);
                return new GrantItemsToUsersResult { ItemGrantResults = granted };
            });
            Runs(a);
            // The granted instances come back wrapped in W.GrantedItemInstance, one per answered
            // item.
            Wrapped<W.GrantedItemInstance, GrantedItemInstance>(granted, a.itemGrantResults, w => w.grantedItemInstance);
        }

        [Fact]
        public void RefundPurchaseWritesThePurchaseStatus()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminRefundPurchase());
            a.playfabID.Value = "P1";
            a.orderID.Value = "O1";
            a.reason.Value = "mistake";
            Admin<RefundPurchaseRequest>("RefundPurchase", r =>
            {
                Assert.Equal(("P1", "O1", "mistake"), (r.PlayFabId, r.OrderId, r.Reason));
                // The purchase status comes only from the answer, so "Refunded" shows it was read
                // from the result.
                return new RefundPurchaseResult { PurchaseStatus = "Refunded" };
            });
            Runs(a);
            Assert.Equal("Refunded", a.purchaseStatus.Value);
        }

        [Fact]
        public void ResolvePurchaseDisputeSendsTheOutcomeAndWritesTheStatus()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminResolvePurchaseDispute());
            a.playfabID.Value = "P1";
            a.orderID.Value = "O1";
            a.reason.Value = "chargeback";
            // outcome is a plain enum field and must reach the request as
            // ResolutionOutcome.Revoke.
            a.outcome = ResolutionOutcome.Revoke;
            Admin<ResolvePurchaseDisputeRequest>("ResolvePurchaseDispute", r =>
            {
                Assert.Equal(("P1", "O1", "chargeback", ResolutionOutcome.Revoke), (r.PlayFabId, r.OrderId, r.Reason, r.Outcome));
                return new ResolvePurchaseDisputeResult { PurchaseStatus = "Revoked" };
            });
            Runs(a);
            Assert.Equal("Revoked", a.purchaseStatus.Value);
        }

        [Fact]
        public void UpdateUserTitleDisplayNameWritesTheStoredName()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserTitleDisplayName());
            a.playfabID.Value = "P1";
            a.displayName.Value = "Ann";
            Admin<UpdateUserTitleDisplayNameRequest>("UpdateUserTitleDisplayName", r =>
            {
                Assert.Equal(("P1", "Ann"), (r.PlayFabId, r.DisplayName));
                // The answer's name "Ann2" differs from the "Ann" sent, which shows
                // displayNameResponse is filled from the result and not from the input.
                return new UpdateUserTitleDisplayNameResult { DisplayName = "Ann2" };
            });
            Runs(a);
            Assert.Equal("Ann2", a.displayNameResponse.Value);
        }

        // Bans: the requests go out in the given order, and the bans answered are wrapped.

        [Fact]
        public void BanUsersUnwrapsTheBanRequestsAndWrapsTheBans()
        {
            var requests = new[] { new BanRequest(), new BanRequest() };
            var a = ActionHost.Ready(new PVUEActionsAdminBanUsers());
            // Each BanRequest is wrapped through Wrap. The request's Bans list must hold the
            // original BanRequest objects in the given order.
            a.bans.Values = Array.ConvertAll(requests, b => Wrap<W.BanRequest>(w => w.banRequest = b));
            Admin<BanUsersRequest>("BanUsers", r =>
            {
                Assert.Equal(requests, r.Bans);
                return new BanUsersResult { BanData = Bans };
            });
            Runs(a);
            BansWrapped(a.banData);
        }

        [Fact]
        public void UpdateBansUnwrapsTheUpdatesAndWrapsTheBans()
        {
            var updates = new[] { new UpdateBanRequest(), new UpdateBanRequest() };
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateBans());
            // The same pattern as BanUsers, with UpdateBanRequest wrappers and the
            // updateBanRequest field.
            a.bans.Values = Array.ConvertAll(updates, u => Wrap<W.UpdateBanRequest>(w => w.updateBanRequest = u));
            Admin<UpdateBansRequest>("UpdateBans", r =>
            {
                Assert.Equal(updates, r.Bans);
                return new UpdateBansResult { BanData = Bans };
            });
            Runs(a);
            BansWrapped(a.banData);
        }

        [Fact]
        public void RevokeBansSendsTheBanIdsAndWrapsTheBans()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminRevokeBans());
            // banIDs is a plain FsmString array; the implicit string conversion builds each
            // element. The request must carry the two ids in order.
            a.banIDs = new FsmString[] { "B1", "B2" };
            Admin<RevokeBansRequest>("RevokeBans", r =>
            {
                Assert.Equal(new[] { "B1", "B2" }, r.BanIds);
                return new RevokeBansResult { BanData = Bans };
            });
            Runs(a);
            BansWrapped(a.banData);
        }

        [Fact]
        public void RevokeAllBansForUserSendsThePlayerAndWrapsTheBans()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminRevokeAllBansForUser());
            a.playfabID.Value = "P1";
            Admin<RevokeAllBansForUserRequest>("RevokeAllBansForUser", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new RevokeAllBansForUserResult { BanData = Bans };
            });
            Runs(a);
            BansWrapped(a.banData);
        }

        [Fact]
        public void GetUserBansSendsThePlayerAndWrapsTheBans()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserBans());
            a.playfabID.Value = "P1";
            Admin<GetUserBansRequest>("GetUserBans", r =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new GetUserBansResult { BanData = Bans };
            });
            Runs(a);
            BansWrapped(a.banData);
        }

        // Data readers: the keys asked for, and the answer split into keys and wrapped records
        // that pair by index.

        static readonly UserDataRecord First = new UserDataRecord(), Second = new UserDataRecord();

        /// <summary>
        /// All the readers below use this answer. The player must be "P1", the version threshold 3,
        /// and the keys exactly the list given, where null matches only a null Keys list. The
        /// answer's player "PF-1" differs from "P1", so a test can tell that thePlayfabID is filled
        /// from the result. It returns version 9 and two records under "a" and "b".
        /// </summary>
        static void AnswersUserData(string method, List<string> keys)
        {
            Admin<GetUserDataRequest>(method, r =>
            {
                Assert.Equal(("P1", 3u), (r.PlayFabId, r.IfChangedFromDataVersion));
                Assert.Equal(keys, r.Keys);
                // Two insertions into an empty Dictionary enumerate as a then b, which is the
                // order WroteUserData expects.
                var data = new Dictionary<string, UserDataRecord> { { "a", First }, { "b", Second } };
                return new GetUserDataResult { PlayFabId = "PF-1", DataVersion = 9, Data = data };
            });
        }

        static void WroteUserData(FsmArray keys, FsmArray values, FsmInt version)
        {
            // The keys array must be exactly a string[] matching the dictionary's keys in order.
            Assert.Equal(new[] { "a", "b" }, Assert.IsType<string[]>(keys.Values));
            // The values array must hold First and Second, each wrapped in W.UserDataRecord, at
            // the same indices as their keys. The version variable must hold the answered 9.
            Wrapped<W.UserDataRecord, UserDataRecord>(new[] { First, Second }, values, w => w.userDataRecord);
            Assert.Equal(9, version.Value);
        }

        [Fact]
        public void GetUserDataWritesTheRecordsAndThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserData());
            a.playfabID.Value = "P1";
            a.keys.Values = new[] { "a", "b" };
            a.ifChangedFromDataVersion.Value = 3;
            // The keys the action sends must be the two set above, as a List with the same order.
            AnswersUserData("GetUserData", new List<string> { "a", "b" });
            Runs(a);
            WroteUserData(a.Data_Keys, a.Data_Values, a.dataVersion);
            Assert.Equal("PF-1", a.thePlayfabID.Value);
        }

        [Fact]
        public void GetUserInternalDataWritesTheRecordsAndThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserInternalData());
            a.playfabID.Value = "P1";
            a.ifChangedFromDataVersion.Value = 3;
            // No keys are set on this action, and the request is expected to carry an empty list,
            // not null.
            AnswersUserData("GetUserInternalData", new List<string>());
            Runs(a);
            WroteUserData(a.Data_Keys, a.Data_Values, a.dataVersion);
            Assert.Equal("PF-1", a.thePlayfabID.Value);
        }

        [Fact]
        public void GetUserReadOnlyDataWritesTheRecordsAndThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserReadOnlyData());
            a.playfabID.Value = "P1";
            a.keys.Values = new[] { "a" };
            a.ifChangedFromDataVersion.Value = 3;
            AnswersUserData("GetUserReadOnlyData", new List<string> { "a" });
            Runs(a);
            WroteUserData(a.Data_Keys, a.Data_Values, a.dataVersion);
            Assert.Equal("PF-1", a.thePlayfabID.Value);
        }

        [Fact]
        public void GetUserPublisherReadOnlyDataWritesTheRecordsAndThePlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserPublisherReadOnlyData());
            a.playfabID.Value = "P1";
            a.keys.Values = new[] { "a" };
            a.ifChangedFromDataVersion.Value = 3;
            AnswersUserData("GetUserPublisherReadOnlyData", new List<string> { "a" });
            Runs(a);
            // In this action the version output is named DataVersion, not dataVersion. The same
            // helper checks it either way.
            WroteUserData(a.Data_Keys, a.Data_Values, a.DataVersion);
            Assert.Equal("PF-1", a.thePlayfabID.Value);
        }

        [Fact]
        public void GetUserPublisherDataAsksForAllKeysWhenNoneAreGiven()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserPublisherData());
            a.playfabID.Value = "P1";
            a.ifChangedFromDataVersion.Value = 3;
            // With no keys given, the request's Keys is expected to be null rather than an empty
            // list.
            AnswersUserData("GetUserPublisherData", null);
            Runs(a);
            WroteUserData(a.Data_Keys, a.Data_Values, a.DataVersion);
        }

        [Fact]
        public void GetUserInternalPublisherDataWritesTheRecords()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminGetUserInternalPublisherData());
            a.playfabID.Value = "P1";
            a.keys.Values = new[] { "b" };
            a.ifChangedFromDataVersion.Value = 3;
            // The action's name orders its words as InternalPublisher, but the path the test
            // expects is GetUserPublisherInternalData.
            AnswersUserData("GetUserPublisherInternalData", new List<string> { "b" });
            Runs(a);
            WroteUserData(a.Data_Keys, a.Data_Values, a.DataVersion);
        }

        // Data writers: key i goes with value i, KeysToRemove goes along, and the new version is
        // written.

        static void Fill(FsmString player, FsmArray keys, FsmArray values, FsmArray remove)
        {
            player.Value = "P1";
            // The keys are given as b, a against the values 2, 1 and a third value "extra".
            // Pairing by index gives b→2 and a→1. The extra value has no key, and Sent expects
            // only two entries.
            keys.Values = new[] { "b", "a" };
            values.Values = new[] { "2", "1", "extra" };
            // KeysToRemove is passed along as is; the request must hold just "old".
            remove.Values = new[] { "old" };
        }

        static UpdateUserDataResult Sent(string player, Dictionary<string, string> data, List<string> remove)
        {
            Assert.Equal("P1", player);
            // The expected dictionary holds the pairs that index pairing gives, a→1 and b→2. A
            // different pairing or the "extra" value would fail here.
            Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }, data);
            Assert.Equal(new[] { "old" }, remove);
            // The action must copy version 12 from this result into its version variable.
            return new UpdateUserDataResult { DataVersion = 12 };
        }

        static void Writes(string method, UserDataPermission permission)
        {
            Admin<UpdateUserDataRequest>(method, r =>
            {
                // Each update request carries a permission, which the test compares with the one
                // the action was given.
                Assert.Equal(permission, r.Permission);
                return Sent(r.PlayFabId, r.Data, r.KeysToRemove);
            });
        }

        [Fact]
        public void UpdateUserDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            // This action's permission field is named Permission, while two of the others below
            // use permission.
            a.Permission = UserDataPermission.Public;
            Writes("UpdateUserData", UserDataPermission.Public);
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserReadOnlyDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserReadOnlyData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            a.permission = UserDataPermission.Public;
            Writes("UpdateUserReadOnlyData", UserDataPermission.Public);
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserPublisherDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserPublisherData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            // No permission is set on this action, and the request is expected to carry
            // UserDataPermission.Private.
            Writes("UpdateUserPublisherData", UserDataPermission.Private);
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserPublisherReadOnlyDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserPublisherReadOnlyData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            a.permission = UserDataPermission.Public;
            Writes("UpdateUserPublisherReadOnlyData", UserDataPermission.Public);
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserInternalDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserInternalData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            // The internal-data request type has no Permission, so Sent is used directly without
            // the permission check.
            Admin<UpdateUserInternalDataRequest>("UpdateUserInternalData", r => Sent(r.PlayFabId, r.Data, r.KeysToRemove));
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserPublisherInternalDataPairsKeysWithValuesByIndex()
        {
            var a = ActionHost.Ready(new PVUEActionsAdminUpdateUserPublisherInternalData());
            Fill(a.playfabID, a.Data_Keys, a.Data_Values, a.KeysToRemove);
            // The publisher internal action is expected to send the same
            // UpdateUserInternalDataRequest type, at its own path.
            Admin<UpdateUserInternalDataRequest>("UpdateUserPublisherInternalData", r => Sent(r.PlayFabId, r.Data, r.KeysToRemove));
            Runs(a);
            Assert.Equal(12, a.dataVersion.Value);
        }

        // A failed call.

        [Fact]
        public void AFailedBanWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // Fails is called before the action runs, so the call the action makes receives an
            // InvalidParams error instead of an answer.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            var a = ActionHost.Ready(new PVUEActionsAdminBanUsers());
            a.bans.Values = new[] { Wrap<W.BanRequest>(w => w.banRequest = new BanRequest()) };
            a.errorEvent = new FsmEvent("error");
            // OnEnter is called directly, and the checks below look at the error, the event and
            // Finished themselves.
            a.OnEnter();
            // The error variable is expected to hold the name of the error code.
            Assert.Equal("InvalidParams", a.error.Value);
            // The Fsm records every event sent to it, in order. Exactly one event, the error
            // event, must have been sent.
            Assert.Equal(new[] { "error" }, a.Fsm.EventsSent.ConvertAll(e => e.Name));
            Assert.False(a.Finished);
            // banData still holds the empty array Ready gave it, since no result arrived to
            // replace it.
            Assert.Empty(a.banData.Values);
        }
    }
}
