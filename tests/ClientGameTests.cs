/*
 * Tests the PlayMaker actions that call the PlayFab client API, with one test per action and a
 * two-case theory for shared group data. Each test readies an action through ActionHost, sets its
 * Fsm inputs, and uses Call to answer the action's single request to "/Client/" plus a method name
 * with a canned result. It then checks the fields of the request the action built and the Fsm
 * outputs the action wrote from the answer. Static helpers build small fixed models and check how
 * an action spreads dictionaries into parallel key and value arrays and wraps PlayFab models in
 * WeltaLin wrapper objects. The last test covers the failure path, where the action writes the
 * error and sends its error event instead of finishing.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using static Actions.Tests.Steps;
using W = WeltaLin.ClientModels;

namespace Actions.Tests
{
    /// <summary>
    /// The tests are grouped by API area under plain section comments. The static helpers hold no
    /// fields, so no state passes from one test to the next through this class, and each test
    /// builds its own action and canned answer from scratch.
    /// </summary>
    public class ClientGameTests
    {
        // Answers the action's one call with the result, runs OnEnter, checks that it finished
        // without an event, and hands back the request the action sent.
        static TRequest Call<TRequest>(FsmStateAction action, string method, object result)
        {
            // sent starts as the default for the request type, which is null for these request
            // classes. It stays null unless the handler below runs, so a wrong method name shows
            // up as a null request the moment a caller reads one of its fields.
            TRequest sent = default(TRequest);
            // The handler keeps a reference to the request object the action built, so callers can
            // assert on its fields, and returns result as the answer. The path is "/Client/" plus
            // method, so for an AcceptTrade test it is "/Client/AcceptTrade".
            Service.Answers<TRequest>("/Client/" + method, request => { sent = request; return result; });
            // OnEnter is where the action builds and sends its request. The asserts below run as
            // soon as it returns, so they only pass if the answer has already been handled and the
            // outputs written by then.
            action.OnEnter();
            // Finished being set with no event sent marks the success path. The failure test at
            // the end of the class checks the reverse: an error event and Finished left false.
            Assert.True(action.Finished);
            Assert.Empty(action.Fsm.EventsSent);
            return sent;
        }

        /// <summary>
        /// Returns two separate default instances, so any list built from them has more than one
        /// element and each element can be told apart by reference.
        /// </summary>
        static List<T> Two<T>() where T : new()
        {
            return new List<T> { new T(), new T() };
        }

        // The array holds one wrapper per model, in order.
        static void Wraps<TWrapper, TModel>(List<TModel> models, FsmArray array, Func<TWrapper, TModel> inner)
        {
            // Assert.IsType demands that the array values be exactly TWrapper[], not a derived
            // type. Each wrapper is mapped back to its model with inner, and the result is
            // compared element by element with models, so a missing, extra or reordered element
            // fails.
            Assert.Equal(models, Array.ConvertAll(Assert.IsType<TWrapper[]>(array.Values), w => inner(w)));
        }

        static void WrapsTrade(TradeInfo trade, FsmObject output)
        {
            // Assert.Same demands that the wrapper in output hold the very TradeInfo object from
            // the answer, not a copy or an equal object.
            Assert.Same(trade, Assert.IsType<W.TradeInfo>(output.Value).tradeInfo);
        }

        static Dictionary<string, UserDataRecord> Records()
        {
            // Two empty records are added in the order gold, then level. ReadRecords expects the
            // keys in that same order, so it relies on the action reading the dictionary in the
            // order it enumerates.
            return new Dictionary<string, UserDataRecord> { { "gold", new UserDataRecord() }, { "level", new UserDataRecord() } };
        }

        static void ReadRecords(Dictionary<string, UserDataRecord> data, FsmArray keys, FsmArray values, FsmInt version)
        {
            // The keys array must list the answer's keys in the dictionary's enumeration order,
            // here gold first and level second.
            Assert.Equal(new[] { "gold", "level" }, keys.Values);
            // The records are taken from data.Values in the same enumeration order as the keys, so
            // the wrapper at index i must hold the record stored under the key at index i.
            Wraps<W.UserDataRecord, UserDataRecord>(new List<UserDataRecord>(data.Values), values, w => w.userDataRecord);
            // Every caller answers with DataVersion 7, so the version output must carry that
            // number straight from the answer.
            Assert.Equal(7, version.Value);
        }

        // The data writers pair keys with values by index and send the keys to remove.
        static void FillData(FsmArray keys, FsmArray values, FsmArray remove)
        {
            // Keys and values are matched by index: "gold" pairs with "10" and "level" pairs with
            // "3". The data writers must build their request dictionary from these pairs.
            keys.Values = new[] { "gold", "level" };
            values.Values = new[] { "10", "3" };
            // "old" goes only into the removal list and must not appear among the written data.
            remove.Values = new[] { "old" };
        }

        static void SentData(Dictionary<string, string> data, List<string> remove)
        {
            // The expected dictionary is exactly the two index pairs set by FillData. The removal
            // list must arrive as its own list, holding the single key "old".
            Assert.Equal(new Dictionary<string, string> { { "gold", "10" }, { "level", "3" } }, data);
            Assert.Equal(new[] { "old" }, remove);
        }

        static Dictionary<string, int> Coins()
        {
            // Fixed balances, GC at 5 and SC at 9, reused as both answers and expected values by
            // several tests.
            return new Dictionary<string, int> { { "GC", 5 }, { "SC", 9 } };
        }

        static void ReadCoins(FsmArray keys, FsmArray values)
        {
            Assert.Equal(new[] { "GC", "SC" }, keys.Values);
            // The values are compared as an object array, so each element must be a boxed int
            // equal to 5 or 9. A value boxed as another numeric type, such as uint, would not
            // compare equal to a boxed int of the same number.
            Assert.Equal(new object[] { 5, 9 }, values.Values);
        }

        // Trades

        [Fact]
        public void AcceptTradeSendsTheTradeAndWrapsTheAnswer()
        {
            // ActionHost.Ready gives back the action itself, so its Fsm inputs can be set directly
            // before Call enters it.
            var action = ActionHost.Ready(new PVUEActionsClientAcceptTrade());
            action.offeringPlayerID.Value = "P1";
            action.tradeID.Value = "T1";
            // The ids in the FsmArray must reach AcceptedInventoryInstanceIds in the same order,
            // checked further down.
            action.acceptedInstanceIds.Values = new[] { "i1", "i2" };
            var trade = new TradeInfo();
            // The answer's Trade is the object the action must wrap into its tradeInfo output.
            var request = Call<AcceptTradeRequest>(action, "AcceptTrade", new AcceptTradeResponse { Trade = trade });
            Assert.Equal("P1", request.OfferingPlayerId);
            Assert.Equal("T1", request.TradeId);
            Assert.Equal(new[] { "i1", "i2" }, request.AcceptedInventoryInstanceIds);
            WrapsTrade(trade, action.tradeInfo);
        }

        [Fact]
        public void CancelTradeSendsTheTradeIdAndWrapsTheAnswer()
        {
            var action = ActionHost.Ready(new PVUEActionsClientCancelTrade());
            action.tradeID.Value = "T2";
            var trade = new TradeInfo();
            // The trade id is the only input this action sends; the same call also hands back the
            // request for the assert on its TradeId.
            Assert.Equal("T2", Call<CancelTradeRequest>(action, "CancelTrade", new CancelTradeResponse { Trade = trade }).TradeId);
            WrapsTrade(trade, action.tradeInfo);
        }

        [Fact]
        public void GetTradeStatusSendsTheTradeAndWrapsTheAnswer()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetTradeStatus());
            action.offeringPlayerID.Value = "P3";
            action.tradeID.Value = "T3";
            var trade = new TradeInfo();
            // Both the offering player and the trade id are sent, and the answer's trade is
            // wrapped the same way as for the other trade actions.
            var request = Call<GetTradeStatusRequest>(action, "GetTradeStatus", new GetTradeStatusResponse { Trade = trade });
            Assert.Equal("P3", request.OfferingPlayerId);
            Assert.Equal("T3", request.TradeId);
            WrapsTrade(trade, action.tradeInfo);
        }

        [Fact]
        public void OpenTradeSendsTheThreeListsAndWrapsTheAnswer()
        {
            var action = ActionHost.Ready(new PVUEActionsClientOpenTrade());
            action.offeredInventoryInstanceIds.Values = new[] { "i1" };
            action.requestedCatalogItemIds.Values = new[] { "sword", "shield" };
            // Each of the three FsmArrays maps to its own request list. The lists hold different
            // counts and values, so a list sent in the wrong field would fail.
            action.allowedPlayerIds.Values = new[] { "P4" };
            var trade = new TradeInfo();
            var request = Call<OpenTradeRequest>(action, "OpenTrade", new OpenTradeResponse { Trade = trade });
            Assert.Equal(new[] { "i1" }, request.OfferedInventoryInstanceIds);
            Assert.Equal(new[] { "sword", "shield" }, request.RequestedCatalogItemIds);
            Assert.Equal(new[] { "P4" }, request.AllowedPlayerIds);
            WrapsTrade(trade, action.tradeInfo);
        }

        [Fact]
        public void GetPlayerTradesSendsTheFilterAndWrapsOpenedAndAcceptedTrades()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerTrades());
            // statusFilter is a plain enum field on this action, set without .Value, and it must
            // reach the request unchanged.
            action.statusFilter = TradeStatus.Open;
            var opened = Two<TradeInfo>();
            // One accepted trade against two opened ones, so the two outputs cannot be swapped
            // without a count mismatch failing the test.
            var accepted = new List<TradeInfo> { new TradeInfo() };
            var request = Call<GetPlayerTradesRequest>(action, "GetPlayerTrades", new GetPlayerTradesResponse { OpenedTrades = opened, AcceptedTrades = accepted });
            Assert.Equal(TradeStatus.Open, request.StatusFilter);
            Wraps<W.TradeInfo, TradeInfo>(opened, action.openedTrades, w => w.tradeInfo);
            Wraps<W.TradeInfo, TradeInfo>(accepted, action.acceptedTrades, w => w.tradeInfo);
        }

        // Friends

        [Fact]
        public void AddFriendSendsTheFriendAndReadsCreated()
        {
            var action = ActionHost.Ready(new PVUEActionsClientAddFriend());
            action.friendPlayfabID.Value = "F1";
            action.friendUserName.Value = "ann";
            action.friendEmail.Value = "ann@example.org";
            action.friendTitleDisplayName.Value = "Ann";
            // The answer's Created flag must be copied into the created output.
            var request = Call<AddFriendRequest>(action, "AddFriend", new AddFriendResult { Created = true });
            Assert.Equal("F1", request.FriendPlayFabId);
            Assert.Equal("ann", request.FriendUsername);
            Assert.Equal("ann@example.org", request.FriendEmail);
            Assert.Equal("Ann", request.FriendTitleDisplayName);
            Assert.True(action.created.Value);
        }

        [Fact]
        public void RemoveFriendSendsTheFriend()
        {
            var action = ActionHost.Ready(new PVUEActionsClientRemoveFriend());
            action.friendPlayfabID.Value = "F2";
            // The RemoveFriend answer carries nothing that is read back; only the request's friend
            // id is checked.
            Assert.Equal("F2", Call<RemoveFriendRequest>(action, "RemoveFriend", new RemoveFriendResult()).FriendPlayFabId);
        }

        [Fact]
        public void SetFriendTagsSendsTheTags()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSetFriendTags());
            action.friendPlayfabID.Value = "F3";
            action.tags.Values = new[] { "guild", "pvp" };
            // The tags array must reach the request as a list in the same order, guild first and
            // pvp second.
            var request = Call<SetFriendTagsRequest>(action, "SetFriendTags", new SetFriendTagsResult());
            Assert.Equal("F3", request.FriendPlayFabId);
            Assert.Equal(new[] { "guild", "pvp" }, request.Tags);
        }

        [Fact]
        public void GetFriendsListSendsTheFlagsAndWrapsTheFriends()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetFriendsList());
            // Only includeSteamFriends is set here. IncludeFacebookFriends is still expected to
            // arrive true, so the action sends true for that flag when it is left alone.
            action.includeSteamFriends.Value = true;
            var friends = Two<FriendInfo>();
            var request = Call<GetFriendsListRequest>(action, "GetFriendsList", new GetFriendsListResult { Friends = friends });
            Assert.True(request.IncludeSteamFriends);
            Assert.True(request.IncludeFacebookFriends);
            // Each FriendInfo from the answer must come out wrapped, in order, in the friends
            // output.
            Wraps<W.FriendInfo, FriendInfo>(friends, action.friends, w => w.friendInfo);
        }

        // Leaderboards

        [Fact]
        public void GetLeaderboardSendsTheRangeAndWrapsTheEntries()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetLeaderboard());
            action.statisticName.Value = "score";
            action.startPosition.Value = 20;
            // startPosition and maxResultsCount are FsmInts that must reach the request as the
            // same numbers, 20 and 5.
            action.maxResultsCount.Value = 5;
            var board = Two<PlayerLeaderboardEntry>();
            var request = Call<GetLeaderboardRequest>(action, "GetLeaderboard", new GetLeaderboardResult { Leaderboard = board });
            Assert.Equal("score", request.StatisticName);
            Assert.Equal(20, request.StartPosition);
            Assert.Equal(5, request.MaxResultsCount);
            Wraps<W.PlayerLeaderboardEntry, PlayerLeaderboardEntry>(board, action.leaderBoard, w => w.playerLeaderboardEntry);
        }

        [Fact]
        public void GetFriendLeaderboardSendsTheRangeAndFlags()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetFriendLeaderboard());
            action.statisticName.Value = "score";
            action.startPosition.Value = 3;
            action.maxResultsCount.Value = 4;
            // On this action includeFacebookFriends is a plain bool field, set directly. The Steam
            // flag is left alone and is expected to arrive true.
            action.includeFacebookFriends = false;
            var board = Two<PlayerLeaderboardEntry>();
            // The request type is specific to friend leaderboards, but the answer type is the
            // plain GetLeaderboardResult.
            var request = Call<GetFriendLeaderboardRequest>(action, "GetFriendLeaderboard", new GetLeaderboardResult { Leaderboard = board });
            Assert.Equal("score", request.StatisticName);
            Assert.Equal(3, request.StartPosition);
            Assert.Equal(4, request.MaxResultsCount);
            Assert.True(request.IncludeSteamFriends);
            Assert.False(request.IncludeFacebookFriends);
            Wraps<W.PlayerLeaderboardEntry, PlayerLeaderboardEntry>(board, action.leaderBoard, w => w.playerLeaderboardEntry);
        }

        [Fact]
        public void GetFriendLeaderboardAroundPlayerSendsThePlayerAndFlags()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetFriendLeaderboardAroundPlayer());
            action.statisticName.Value = "score";
            action.maxResultsCount.Value = 6;
            action.playfabID.Value = "P5";
            // The mirror case of the test above: includeSteamFriends is turned off by its plain
            // field, and the untouched Facebook flag must arrive true.
            action.includeSteamFriends = false;
            var board = Two<PlayerLeaderboardEntry>();
            var request = Call<GetFriendLeaderboardAroundPlayerRequest>(action, "GetFriendLeaderboardAroundPlayer", new GetLeaderboardAroundPlayerResult { Leaderboard = board });
            Assert.Equal("score", request.StatisticName);
            Assert.Equal(6, request.MaxResultsCount);
            Assert.Equal("P5", request.PlayFabId);
            Assert.False(request.IncludeSteamFriends);
            Assert.True(request.IncludeFacebookFriends);
            Wraps<W.PlayerLeaderboardEntry, PlayerLeaderboardEntry>(board, action.leaderBoard, w => w.playerLeaderboardEntry);
        }

        [Fact]
        public void GetLeaderboardAroundPlayerUnwrapsTheProfileConstraints()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetLeaderboardAroundPlayer());
            action.statisticName.Value = "score";
            action.maxResultsCount.Value = 8;
            action.playfabID.Value = "P6";
            action.version.Value = 2;
            var constraints = new PlayerProfileViewConstraints();
            // Wrap builds a wrapper whose inner constraints object is set by the lambda. The
            // request must carry that same object, unwrapped, as its ProfileConstraints, which
            // Assert.Same checks below.
            action.profileContraints.Value = Wrap<W.PlayerProfileViewConstraints>(w => w.playerProfileViewConstraints = constraints);
            var board = Two<PlayerLeaderboardEntry>();
            var request = Call<GetLeaderboardAroundPlayerRequest>(action, "GetLeaderboardAroundPlayer", new GetLeaderboardAroundPlayerResult { Leaderboard = board });
            Assert.Equal("score", request.StatisticName);
            Assert.Equal(8, request.MaxResultsCount);
            Assert.Equal("P6", request.PlayFabId);
            // version is an FsmInt and must arrive as the request's Version, here 2.
            Assert.Equal(2, request.Version);
            Assert.Same(constraints, request.ProfileConstraints);
            Wraps<W.PlayerLeaderboardEntry, PlayerLeaderboardEntry>(board, action.leaderBoard, w => w.playerLeaderboardEntry);
        }

        [Fact]
        public void GetCharacterLeaderboardSendsTheRangeAndType()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterLeaderboard());
            action.statisticName.Value = "kills";
            action.startPosition.Value = 1;
            action.maxResultsCount.Value = 9;
            action.characterType.Value = "mage";
            var board = Two<CharacterLeaderboardEntry>();
            var request = Call<GetCharacterLeaderboardRequest>(action, "GetCharacterLeaderboard", new GetCharacterLeaderboardResult { Leaderboard = board });
            Assert.Equal("kills", request.StatisticName);
            Assert.Equal(1, request.StartPosition);
            Assert.Equal(9, request.MaxResultsCount);
            Assert.Equal("mage", request.CharacterType);
            // Character leaderboards use their own wrapper type, read back through
            // characterLeaderboardEntry.
            Wraps<W.CharacterLeaderboardEntry, CharacterLeaderboardEntry>(board, action.leaderBoard, w => w.characterLeaderboardEntry);
        }

        [Fact]
        public void GetLeaderboardAroundCharacterSendsTheCharacterAndTenByDefault()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetLeaderboardAroundCharacter());
            action.statisticName.Value = "kills";
            action.characterID.Value = "C1";
            action.characterType.Value = "rogue";
            var board = Two<CharacterLeaderboardEntry>();
            // maxResultsCount is never set in this test, yet the request must carry 10.
            var request = Call<GetLeaderboardAroundCharacterRequest>(action, "GetLeaderboardAroundCharacter", new GetLeaderboardAroundCharacterResult { Leaderboard = board });
            Assert.Equal("kills", request.StatisticName);
            Assert.Equal("C1", request.CharacterId);
            Assert.Equal("rogue", request.CharacterType);
            // 10 is the count the action sends when no maxResultsCount input was given.
            Assert.Equal(10, request.MaxResultsCount);
            Wraps<W.CharacterLeaderboardEntry, CharacterLeaderboardEntry>(board, action.leaderBoard, w => w.characterLeaderboardEntry);
        }

        [Fact]
        public void GetLeaderboardForUserCharactersSendsTheStatistic()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetLeaderboardForUserCharacters());
            action.statisticName.Value = "kills";
            action.maxResultsCount.Value = 3;
            var board = Two<CharacterLeaderboardEntry>();
            // The path uses the method name GetLeaderboardForUserCharacters, while the request and
            // result types are named GetLeaderboardForUsersCharacters.
            var request = Call<GetLeaderboardForUsersCharactersRequest>(action, "GetLeaderboardForUserCharacters", new GetLeaderboardForUsersCharactersResult { Leaderboard = board });
            Assert.Equal("kills", request.StatisticName);
            Assert.Equal(3, request.MaxResultsCount);
            Wraps<W.CharacterLeaderboardEntry, CharacterLeaderboardEntry>(board, action.leaderBoard, w => w.characterLeaderboardEntry);
        }

        // Statistics

        static List<StatisticValue> GetPlayerStatistics(PVUEActionsClientGetPlayerStatistics action, out GetPlayerStatisticsRequest request)
        {
            // Shared by the two statistics tests. It answers with two statistics and checks that
            // they are wrapped in order, then hands back the request through the out parameter so
            // each test can check which form of names was sent.
            var statistics = Two<StatisticValue>();
            request = Call<GetPlayerStatisticsRequest>(action, "GetPlayerStatistics", new GetPlayerStatisticsResult { Statistics = statistics });
            Wraps<W.StatisticValue, StatisticValue>(statistics, action.statistics, w => w.statisticValue);
            return statistics;
        }

        [Fact]
        public void GetPlayerStatisticsSendsTheNamesWhenThereAreAny()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerStatistics());
            action.statisticNames.Values = new[] { "score", "kills" };
            // One version wrapper is set alongside the names. The asserts below expect only the
            // names to be sent and StatisticNameVersions to be null, so names take precedence
            // whenever any are given.
            action.statisticNameVersions.Values = new[] { Wrap<W.StatisticNameVersion>(w => w.statisticNameVersion = new StatisticNameVersion()) };
            GetPlayerStatistics(action, out var request);
            Assert.Equal(new[] { "score", "kills" }, request.StatisticNames);
            Assert.Null(request.StatisticNameVersions);
        }

        [Fact]
        public void GetPlayerStatisticsSendsTheNameVersionsWithoutNames()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerStatistics());
            var versions = Two<StatisticNameVersion>();
            // The names are left untouched here. Each of the two versions is wrapped, and the
            // request must carry the unwrapped versions in the same order while StatisticNames
            // stays null.
            action.statisticNameVersions.Values = versions.ConvertAll(v => Wrap<W.StatisticNameVersion>(w => w.statisticNameVersion = v)).ToArray();
            GetPlayerStatistics(action, out var request);
            Assert.Equal(versions, request.StatisticNameVersions);
            Assert.Null(request.StatisticNames);
        }

        [Fact]
        public void GetPlayerStatisticVersionsSendsTheNameAndWrapsTheVersions()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerStatisticVersions());
            action.statisticName.Value = "score";
            var versions = Two<PlayerStatisticVersion>();
            Assert.Equal("score", Call<GetPlayerStatisticVersionsRequest>(action, "GetPlayerStatisticVersions", new GetPlayerStatisticVersionsResult { StatisticVersions = versions }).StatisticName);
            Wraps<W.PlayerStatisticVersion, PlayerStatisticVersion>(versions, action.statisticVersions, w => w.playerStatisticVersion);
        }

        [Fact]
        public void UpdatePlayerStatisticsUnwrapsTheUpdates()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdatePlayerStatistics());
            var updates = Two<StatisticUpdate>();
            // Each update is wrapped in turn. The request must carry the unwrapped updates in the
            // original order; the answer is an EmptyResponse, so nothing is read back.
            action.statistics.Values = updates.ConvertAll(u => Wrap<W.StatisticUpdate>(w => w.statisticUpdate = u)).ToArray();
            Assert.Equal(updates, Call<UpdatePlayerStatisticsRequest>(action, "UpdatePlayerStatistics", new EmptyResponse()).Statistics);
        }

        [Fact]
        public void GetCharacterStatisticsPairsTheKeysWithTheValues()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterStatistics());
            action.characterID.Value = "C2";
            // The answer's CharacterStatistics dictionary is spread into parallel arrays: keys GC
            // and SC, values 5 and 9 as boxed ints.
            var request = Call<GetCharacterStatisticsRequest>(action, "GetCharacterStatistics", new GetCharacterStatisticsResult { CharacterStatistics = Coins() });
            Assert.Equal("C2", request.CharacterId);
            ReadCoins(action.CharacterStatistics_Keys, action.CharacterStatistics_Value);
        }

        [Fact]
        public void UpdateCharacterStatisticsSendsTheStatisticsPairedByIndex()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateCharacterStatistics());
            action.characterID.Value = "C3";
            action.CharacterStatistics_Keys.Values = new[] { "GC", "SC" };
            // Keys and values are paired by index, so GC with 5 and SC with 9, and the request
            // dictionary must equal Coins().
            action.CharacterStatistics_Value.Values = new object[] { 5, 9 };
            var request = Call<UpdateCharacterStatisticsRequest>(action, "UpdateCharacterStatistics", new EmptyResponse());
            Assert.Equal("C3", request.CharacterId);
            Assert.Equal(Coins(), request.CharacterStatistics);
        }

        // Characters

        [Fact]
        public void GetAllUserCharactersSendsThePlayerAndWrapsTheCharacters()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetAllUserCharacters());
            action.playfabID.Value = "P7";
            var characters = Two<CharacterResult>();
            // The path is GetAllUsersCharacters, which differs from the action's name, and only
            // the player id is sent.
            Assert.Equal("P7", Call<ListUsersCharactersRequest>(action, "GetAllUsersCharacters", new ListUsersCharactersResult { Characters = characters }).PlayFabId);
            Wraps<W.CharacterResult, CharacterResult>(characters, action.characters, w => w.characterResult);
        }

        [Fact]
        public void GrantCharacterToUserSendsTheItemAndReadsTheCharacter()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGrantCharacterToUser());
            action.itemID.Value = "hero";
            action.characterName.Value = "Bob";
            action.catalogVersion.Value = "v1";
            // Every field of the answer is copied into an output: CharacterId to characterID,
            // CharacterType to characterType and Result to theResult.
            var request = Call<GrantCharacterToUserRequest>(action, "GrantCharacterToUser", new GrantCharacterToUserResult { CharacterId = "C4", CharacterType = "knight", Result = true });
            Assert.Equal("hero", request.ItemId);
            Assert.Equal("Bob", request.CharacterName);
            Assert.Equal("v1", request.CatalogVersion);
            Assert.Equal("C4", action.characterID.Value);
            Assert.Equal("knight", action.characterType.Value);
            Assert.True(action.theResult.Value);
        }

        // Data readers

        [Fact]
        public void GetCharacterDataWrapsTheRecords()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterData());
            action.characterID.Value = "C5";
            action.playfabID.Value = "P8";
            action.keys.Values = new[] { "gold" };
            // The FsmInt 4 must arrive as the unsigned value 4u in IfChangedFromDataVersion.
            action.ifChangedFromDataVersion.Value = 4;
            var data = Records();
            var request = Call<GetCharacterDataRequest>(action, "GetCharacterData", new GetCharacterDataResult { CharacterId = "C5", Data = data, DataVersion = 7 });
            Assert.Equal("C5", request.CharacterId);
            Assert.Equal("P8", request.PlayFabId);
            Assert.Equal(new[] { "gold" }, request.Keys);
            Assert.Equal(4u, request.IfChangedFromDataVersion);
            // characterIDResponse is filled from the answer's CharacterId. Here the input and the
            // answer both hold "C5", so this line alone cannot tell which one was copied.
            Assert.Equal("C5", action.characterIDResponse.Value);
            ReadRecords(data, action.Data_Keys, action.Data_Values, action.dataVersion);
        }

        [Fact]
        public void GetCharacterReadOnlyDataWrapsTheRecords()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterReadOnlyData());
            action.characterID.Value = "C6";
            action.keys.Values = new[] { "level" };
            var data = Records();
            // The read-only variant reuses GetCharacterDataRequest and GetCharacterDataResult,
            // differing only in the path it calls.
            var request = Call<GetCharacterDataRequest>(action, "GetCharacterReadOnlyData", new GetCharacterDataResult { CharacterId = "C6", Data = data, DataVersion = 7 });
            Assert.Equal("C6", request.CharacterId);
            Assert.Equal(new[] { "level" }, request.Keys);
            Assert.Equal("C6", action.characterIDResponse.Value);
            ReadRecords(data, action.Data_Keys, action.Data_Values, action.dataVersion);
        }

        [Fact]
        public void GetUserDataSendsAllKeysAsNullAndWrapsTheRecords()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserData());
            action.playfabID.Value = "P9";
            action.ifChangedFromDataVersion.Value = 2;
            var data = Records();
            var request = Call<GetUserDataRequest>(action, "GetUserData", new GetUserDataResult { Data = data, DataVersion = 7 });
            // No keys input is set for this action, and the request carries null Keys.
            Assert.Null(request.Keys);
            Assert.Equal("P9", request.PlayFabId);
            // The version input 2 must arrive as the unsigned value 2u.
            Assert.Equal(2u, request.IfChangedFromDataVersion);
            ReadRecords(data, action.Data_Keys, action.Data_Values, action.dataVersion);
        }

        [Fact]
        public void GetUserReadOnlyDataSendsTheKeysAndWrapsTheRecords()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserReadOnlyData());
            action.keys.Values = new[] { "gold", "level" };
            var data = Records();
            // The keys array must reach the request as a list in the same order.
            Assert.Equal(new[] { "gold", "level" }, Call<GetUserDataRequest>(action, "GetUserReadOnlyData", new GetUserDataResult { Data = data, DataVersion = 7 }).Keys);
            ReadRecords(data, action.Data_Keys, action.Data_Values, action.dataVersion);
        }

        [Fact]
        public void GetUserPublisherReadOnlyDataSendsThePlayerAndWrapsTheRecords()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserPublisherReadOnlyData());
            action.playfabID.Value = "P10";
            var data = Records();
            // Only the player id is checked on the request; the records are read back the same way
            // as for the other user data readers.
            Assert.Equal("P10", Call<GetUserDataRequest>(action, "GetUserPublisherReadOnlyData", new GetUserDataResult { Data = data, DataVersion = 7 }).PlayFabId);
            ReadRecords(data, action.Data_Keys, action.Data_Values, action.dataVersion);
        }

        [Fact]
        public void GetUserPublisherDataSplitsTheRecordsIntoText()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserPublisherData());
            action.keys.Values = new[] { "gold" };
            // Both records share this timestamp, so the LastUpdated output must hold the same text
            // twice.
            var updated = new DateTime(2026, 3, 4);
            var data = new Dictionary<string, UserDataRecord>
            {
                { "gold", new UserDataRecord { Value = "10", LastUpdated = updated, Permission = UserDataPermission.Public } },
                { "level", new UserDataRecord { Value = "3", LastUpdated = updated } }
            };
            // Only "gold" is asked for, but the answer holds two records, and both are read back.
            Assert.Equal(new[] { "gold" }, Call<GetUserDataRequest>(action, "GetUserPublisherData", new GetUserDataResult { Data = data, DataVersion = 7 }).Keys);
            Assert.Equal(new[] { "gold", "level" }, action.Data_Keys.Values);
            // Unlike the other readers, this action splits each record into three parallel text
            // arrays, Value, LastUpdated and Permission, all aligned by index with Data_Keys.
            Assert.Equal(new[] { "10", "3" }, action.Data_Values_Value.Values);
            // LastUpdated is compared as DateTime.ToString() text. Both sides use the same call,
            // so the format follows the current culture on each side alike.
            Assert.Equal(new[] { updated.ToString(), updated.ToString() }, action.Data_Values_LastUpdated.Values);
            // Permission is written as the enum name. The "level" record sets no permission and is
            // expected to read "Private".
            Assert.Equal(new[] { "Public", "Private" }, action.Data_Values_Permission.Values);
            Assert.Equal(7, action.dataVersion.Value);
        }

        [Fact]
        public void GetPublisherDataPairsTheKeysWithTheValues()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPublisherData());
            action.keys.Values = new[] { "motd" };
            // The publisher data answer holds plain strings, which are copied straight into
            // Data_Values without wrapping.
            var request = Call<GetPublisherDataRequest>(action, "GetPublisherData", new GetPublisherDataResult { Data = new Dictionary<string, string> { { "motd", "hi" }, { "url", "u" } } });
            Assert.Equal(new[] { "motd" }, request.Keys);
            Assert.Equal(new[] { "motd", "url" }, action.Data_Keys.Values);
            Assert.Equal(new[] { "hi", "u" }, action.Data_Values.Values);
        }

        [Fact]
        public void GetTitleDataSendsNoKeysForAnEmptyArray()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetTitleData());
            // An empty keys array is sent as null Keys rather than as an empty list.
            action.keys.Values = new string[0];
            var request = Call<GetTitleDataRequest>(action, "GetTitleData", new GetTitleDataResult { Data = new Dictionary<string, string> { { "motd", "hello" } } });
            Assert.Null(request.Keys);
            Assert.Equal(new[] { "motd" }, action.Data_Keys.Values);
            Assert.Equal(new[] { "hello" }, action.Data_Values.Values);
        }

        // Data writers

        [Fact]
        public void UpdateUserDataPairsTheDataAndSendsTheKeysToRemove()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateUserData());
            FillData(action.Data_Keys, action.Data_Values, action.KeysToRemove);
            // permission is a plain enum field on this action, while UpdateSharedGroupData takes
            // it through .Value.
            action.permission = UserDataPermission.Public;
            var request = Call<UpdateUserDataRequest>(action, "UpdateUserData", new UpdateUserDataResult { DataVersion = 12 });
            SentData(request.Data, request.KeysToRemove);
            Assert.Equal(UserDataPermission.Public, request.Permission);
            // The answer's DataVersion, 12, is copied into the dataVersion output.
            Assert.Equal(12, action.dataVersion.Value);
        }

        [Fact]
        public void UpdateUserPublisherDataPairsTheDataAndSendsTheKeysToRemove()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateUserPublisherData());
            FillData(action.Data_Keys, action.Data_Values, action.KeysToRemove);
            // This writer has no permission to check; only the data pairs, the removal list and
            // the version are verified.
            var request = Call<UpdateUserDataRequest>(action, "UpdateUserPublisherData", new UpdateUserDataResult { DataVersion = 13 });
            SentData(request.Data, request.KeysToRemove);
            Assert.Equal(13, action.dataVersion.Value);
        }

        [Fact]
        public void UpdateCharacterDataWritesTheCharactersData()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateCharacterData());
            action.characterID.Value = "C7";
            FillData(action.Data_Keys, action.Data_Values, action.KeysToRemove);
            var request = Call<UpdateCharacterDataRequest>(action, "UpdateCharacterData", new UpdateCharacterDataResult { DataVersion = 14 });
            Assert.Equal("C7", request.CharacterId);
            SentData(request.Data, request.KeysToRemove);
            // No permission is set for this action, yet the request carries Private.
            Assert.Equal(UserDataPermission.Private, request.Permission);
            Assert.Equal(14, action.dataVersion.Value);
        }

        [Fact]
        public void UpdateSharedGroupDataPairsTheDataAndSendsThePermission()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateSharedGroupData());
            action.shareGroupID.Value = "G1";
            FillData(action.Data_Keys, action.Data_Values, action.KeysToRemove);
            // Here the permission is an Fsm value and is set through .Value.
            action.permission.Value = UserDataPermission.Public;
            var request = Call<UpdateSharedGroupDataRequest>(action, "UpdateSharedGroupData", new EmptyResponse());
            Assert.Equal("G1", request.SharedGroupId);
            SentData(request.Data, request.KeysToRemove);
            Assert.Equal(UserDataPermission.Public, request.Permission);
        }

        // Shared groups

        [Fact]
        public void CreateSharedGroupReadsTheGroupId()
        {
            var action = ActionHost.Ready(new PVUEActionsClientCreateSharedGroup());
            action.shareGroupID.Value = "G2";
            // The request sends the input "G2" while the answer returns "G2x". The two differ, so
            // the output below can be shown to come from the answer and not from the input.
            Assert.Equal("G2", Call<CreateSharedGroupRequest>(action, "CreateSharedGroup", new CreateSharedGroupResult { SharedGroupId = "G2x" }).SharedGroupId);
            Assert.Equal("G2x", action.shareGroupIDResponse.Value);
        }

        [Fact]
        public void AddSharedGroupMembersSendsThePlayers()
        {
            var action = ActionHost.Ready(new PVUEActionsClientAddSharedGroupMembers());
            action.shareGroupID.Value = "G3";
            action.playfabIDs.Values = new[] { "P1", "P2" };
            var request = Call<AddSharedGroupMembersRequest>(action, "AddSharedGroupMembers", new EmptyResponse());
            Assert.Equal("G3", request.SharedGroupId);
            // The player ids must reach the request as a list in the same order.
            Assert.Equal(new[] { "P1", "P2" }, request.PlayFabIds);
        }

        [Fact]
        public void RemoveSharedGroupMembersSendsThePlayers()
        {
            var action = ActionHost.Ready(new PVUEActionsClientRemoveSharedGroupMembers());
            action.shareGroupID.Value = "G4";
            action.playfabIDs.Values = new[] { "P3" };
            var request = Call<RemoveSharedGroupMembersRequest>(action, "RemoveSharedGroupMembers", new EmptyResponse());
            Assert.Equal("G4", request.SharedGroupId);
            // The single player id must be the only entry in the removal request.
            Assert.Equal(new[] { "P3" }, request.PlayFabIds);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GetSharedGroupDataWrapsTheRecordsAndReadsTheMembers(bool getMembers)
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetSharedGroupData());
            action.shareGroupID.Value = "G5";
            // Keys left empty ask for all the data.
            action.keys.Values = getMembers ? new[] { "board" } : new string[0];
            // The getMembers flag follows the theory's parameter and must arrive unchanged as
            // GetMembers.
            action.getMembers.Value = getMembers;
            var records = Two<SharedGroupDataRecord>();
            var data = new Dictionary<string, SharedGroupDataRecord> { { "board", records[0] }, { "turn", records[1] } };
            // When members are not asked for, the answer holds null Members.
            var request = Call<GetSharedGroupDataRequest>(action, "GetSharedGroupData", new GetSharedGroupDataResult { Data = data, Members = getMembers ? new List<string> { "P1", "P2" } : null });
            Assert.Equal("G5", request.SharedGroupId);
            // With getMembers true one key is sent. In the false case the empty keys array is sent
            // as null.
            Assert.Equal(getMembers ? new[] { "board" } : null, request.Keys);
            Assert.Equal(getMembers, request.GetMembers);
            Assert.Equal(new[] { "board", "turn" }, action.Data_Keys.Values);
            // The records are wrapped in key order, so board pairs with records[0] and turn with
            // records[1].
            Wraps<W.SharedGroupDataRecord, SharedGroupDataRecord>(records, action.Data_Values, w => w.sharedGroupDataRecord);
            // A null Members list from the answer comes out as an empty members array, not null.
            Assert.Equal(getMembers ? new[] { "P1", "P2" } : new string[0], action.members.Values);
        }

        // Events

        [Fact]
        public void WriteCharacterEventUnwrapsTheBodyValues()
        {
            var action = ActionHost.Ready(new PVUEActionsClientWriteCharacterEvent());
            action.characterID.Value = "C8";
            action.eventName.Value = "boss_killed";
            // timeStamp is text in ISO form and must arrive parsed into a DateTime with the same
            // date and time fields.
            action.timeStamp.Value = "2026-01-02T03:04:05";
            var json = new PlayFab.Json.JsonObject { { "hp", 0 } };
            action.Body_Keys.Values = new[] { "boss" };
            // Body_Keys and Body_Values are paired by index into request.Body. Each value is a
            // WeltaLin.JsonObject wrapper, and the body must hold the unwrapped jsonObject.
            action.Body_Values.Values = new UnityEngine.Object[] { Wrap<WeltaLin.JsonObject>(w => w.jsonObject = json) };
            var request = Call<WriteClientCharacterEventRequest>(action, "WriteCharacterEvent", new WriteEventResponse { EventId = "E1" });
            Assert.Equal("C8", request.CharacterId);
            Assert.Equal("boss_killed", request.EventName);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), request.Timestamp);
            // Assert.Same requires the very JsonObject set in the wrapper, not a serialized or
            // copied form of it.
            Assert.Same(json, request.Body["boss"]);
            // The answer's EventId is copied into eventID.
            Assert.Equal("E1", action.eventID.Value);
        }

        [Fact]
        public void WritePlayerEventSendsTheUnwrappedBodyAndNoTimestampWhenEmpty()
        {
            var action = ActionHost.Ready(new PVUEActionsClientWritePlayerEvent());
            action.eventName.Value = "level_up";
            var json = new PlayFab.Json.JsonObject { { "level", 3 } };
            action.Body_Keys.Values = new[] { "info" };
            action.Body_Values.Values = new UnityEngine.Object[] { Wrap<WeltaLin.JsonObject>(w => w.jsonObject = json) };
            var request = Call<WriteClientPlayerEventRequest>(action, "WritePlayerEvent", new WriteEventResponse { EventId = "E2" });
            Assert.Equal("level_up", request.EventName);
            // No timeStamp is set here, and the request's Timestamp stays null.
            Assert.Null(request.Timestamp);
            Assert.Same(json, request.Body["info"]);
            Assert.Equal("E2", action.eventID.Value);
        }

        [Fact]
        public void WriteTitleEventSendsTheNameTimestampAndUnwrappedBody()
        {
            var action = ActionHost.Ready(new PVUEActionsClientWriteTitleEvent());
            action.eventName.Value = "season_start";
            action.timeStamp.Value = "2026-05-06T07:08:09";
            var json = new PlayFab.Json.JsonObject { { "season", 4 } };
            action.Body_Keys.Values = new[] { "info" };
            action.Body_Values.Values = new UnityEngine.Object[] { Wrap<WeltaLin.JsonObject>(w => w.jsonObject = json) };
            var request = Call<WriteTitleEventRequest>(action, "WriteTitleEvent", new WriteEventResponse { EventId = "E3" });
            Assert.Equal("season_start", request.EventName);
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), request.Timestamp);
            // Assert.Single requires the body to hold exactly the one entry that was given.
            Assert.Same(json, Assert.Single(request.Body).Value);
            Assert.Equal("E3", action.eventID.Value);
        }

        // Title and content

        [Fact]
        public void GetTimeWritesTheServerTime()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetTime());
            var time = new DateTime(2026, 7, 8, 9, 10, 11);
            // GetTimeRequest has no inputs to check, so the test only confirms that a request was
            // sent.
            Assert.NotNull(Call<GetTimeRequest>(action, "GetTime", new GetTimeResult { Time = time }));
            // The server time is written as DateTime.ToString() text, in the current culture.
            Assert.Equal(time.ToString(), action.time.Value);
        }

        [Fact]
        public void GetTitleNewsAsksForTenByDefaultAndWrapsTheNews()
        {
            var action = ActionHost.Ready(new PVUEActionsGetTitleNews());
            var news = Two<TitleNewsItem>();
            // No count input is set, and the request asks for 10 news items.
            Assert.Equal(10, Call<GetTitleNewsRequest>(action, "GetTitleNews", new GetTitleNewsResult { News = news }).Count);
            Wraps<W.TitleNewsItem, TitleNewsItem>(news, action.titleNews, w => w.titleNewsItem);
        }

        [Fact]
        public void GetContentDownloadURLGoesThroughTheCDNByDefault()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetContentDownloadURL());
            action.key.Value = "maps/1.bin";
            action.httpMethod.Value = "GET";
            var request = Call<GetContentDownloadUrlRequest>(action, "GetContentDownloadUrl", new GetContentDownloadUrlResult { URL = "https://cdn/1" });
            Assert.Equal("maps/1.bin", request.Key);
            Assert.Equal("GET", request.HttpMethod);
            // ThruCDN arrives true even though no input sets it.
            Assert.True(request.ThruCDN);
            Assert.Equal("https://cdn/1", action.url.Value);
        }

        [Fact]
        public void GetStoreItemsSendsTheStoreAndWrapsTheItems()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetStoreItems());
            action.storeID.Value = "shop";
            action.catalogVersion.Value = "v2";
            var items = Two<StoreItem>();
            var request = Call<GetStoreItemsRequest>(action, "GetStoreItems", new GetStoreItemsResult { Store = items });
            Assert.Equal("shop", request.StoreId);
            Assert.Equal("v2", request.CatalogVersion);
            Wraps<W.StoreItem, StoreItem>(items, action.store, w => w.storeItem);
        }

        [Fact]
        public void UpdateAvatarURLSendsTheUrl()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUpdateAvatarURL());
            action.imageUrl.Value = "https://img/a.png";
            Assert.Equal("https://img/a.png", Call<UpdateAvatarUrlRequest>(action, "UpdateAvatarUrl", new EmptyResponse()).ImageUrl);
        }

        [Fact]
        public void AndroidDevicePushNotificationRegistrationSendsTheToken()
        {
            var action = ActionHost.Ready(new PVUEActionsClientAndroidDevicePushNotificationRegistration());
            action.deviceToken.Value = "tok";
            // sendConfirmation is a plain bool field on this action, set directly rather than
            // through .Value.
            action.sendConfirmation = true;
            action.confirmationMessage.Value = "welcome";
            var request = Call<AndroidDevicePushNotificationRegistrationRequest>(action, "AndroidDevicePushNotificationRegistration", new AndroidDevicePushNotificationRegistrationResult());
            Assert.Equal("tok", request.DeviceToken);
            Assert.True(request.SendPushNotificationConfirmation);
            Assert.Equal("welcome", request.ConfirmationMessage);
        }

        // Receipts

        [Fact]
        public void ValidateAmazonIAPReceiptSendsTheReceipt()
        {
            var action = ActionHost.Ready(new PVUEActionsClientValidateAmazonIAPReceipt());
            action.receiptID.Value = "R1";
            action.userID.Value = "U1";
            action.currencyCode.Value = "USD";
            action.purchasePrice.Value = 199;
            action.catalogVersion.Value = "v1";
            var request = Call<ValidateAmazonReceiptRequest>(action, "ValidateAmazonIAPReceipt", new EmptyResponse());
            Assert.Equal("R1", request.ReceiptId);
            Assert.Equal("U1", request.UserId);
            Assert.Equal("USD", request.CurrencyCode);
            // PurchasePrice is compared as an int here. The Google Play and Windows receipt tests
            // compare it with the u suffix, as an unsigned value.
            Assert.Equal(199, request.PurchasePrice);
            Assert.Equal("v1", request.CatalogVersion);
        }

        [Fact]
        public void ValidateGooglePlayPurchaseSendsTheReceipt()
        {
            var action = ActionHost.Ready(new PVUEActionsClientValidateGooglePlayPurchase());
            action.receiptJson.Value = "{}";
            action.signature.Value = "sig";
            action.currencyCode.Value = "EUR";
            action.purchasePrice.Value = 299;
            var request = Call<ValidateGooglePlayPurchaseRequest>(action, "ValidateGooglePlayPurchase", new EmptyResponse());
            Assert.Equal("{}", request.ReceiptJson);
            Assert.Equal("sig", request.Signature);
            Assert.Equal("EUR", request.CurrencyCode);
            // The FsmInt 299 must arrive as the unsigned value 299u.
            Assert.Equal(299u, request.PurchasePrice);
        }

        [Fact]
        public void ValidateIOSReceiptSendsTheReceipt()
        {
            var action = ActionHost.Ready(new PVUEActionsClientValidateIOSReceipt());
            action.receiptData.Value = "base64";
            action.currencyCode.Value = "GBP";
            action.purchasePrice.Value = 99;
            var request = Call<ValidateIOSReceiptRequest>(action, "ValidateIOSReceipt", new EmptyResponse());
            Assert.Equal("base64", request.ReceiptData);
            Assert.Equal("GBP", request.CurrencyCode);
            Assert.Equal(99, request.PurchasePrice);
        }

        [Fact]
        public void ValidateWindowStoreReceiptSendsTheReceipt()
        {
            var action = ActionHost.Ready(new PVUEActionsClientValidateWindowStoreReceipt());
            action.catalogVersion.Value = "v3";
            action.receipt.Value = "<xml/>";
            action.currencyCode.Value = "JPY";
            action.purchasePrice.Value = 500;
            // The path is ValidateWindowsStoreReceipt, while the action's name reads WindowStore.
            var request = Call<ValidateWindowsReceiptRequest>(action, "ValidateWindowsStoreReceipt", new EmptyResponse());
            Assert.Equal("v3", request.CatalogVersion);
            Assert.Equal("<xml/>", request.Receipt);
            Assert.Equal("JPY", request.CurrencyCode);
            Assert.Equal(500u, request.PurchasePrice);
        }

        [Fact]
        public void RestoreIOSPurchasesSendsTheReceipt()
        {
            var action = ActionHost.Ready(new PVUEActionsClientRestoreIOSPurchases());
            action.receiptData.Value = "restore";
            // Only the receipt data is sent, and the answer is an EmptyResponse with nothing to
            // read back.
            Assert.Equal("restore", Call<RestoreIOSPurchasesRequest>(action, "RestoreIOSPurchases", new EmptyResponse()).ReceiptData);
        }

        // Economy

        [Fact]
        public void AddUserVirtualCurrencyReadsTheBalance()
        {
            var action = ActionHost.Ready(new PVUEActionsClientAddUserVirtualCurrency());
            action.virtualCurrency.Value = "GC";
            action.amount.Value = 50;
            // Each field of the answer is copied into its own output: PlayFabId, VirtualCurrency,
            // BalanceChange 50 and Balance 150.
            var request = Call<AddUserVirtualCurrencyRequest>(action, "AddUserVirtualCurrency", new ModifyUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GC", BalanceChange = 50, Balance = 150 });
            Assert.Equal("GC", request.VirtualCurrency);
            Assert.Equal(50, request.Amount);
            Assert.Equal("P1", action.playfabID.Value);
            Assert.Equal("GC", action.virtualCurrencyResponse.Value);
            Assert.Equal(50, action.balanceChange.Value);
            Assert.Equal(150, action.balance.Value);
        }

        [Fact]
        public void SubtractUserVirtualCurrencyReadsTheBalance()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSubtractUserVirtualCurrency());
            action.virtualCurrency.Value = "SC";
            action.amount.Value = 20;
            var request = Call<SubtractUserVirtualCurrencyRequest>(action, "SubtractUserVirtualCurrency", new ModifyUserVirtualCurrencyResult { PlayFabId = "P2", VirtualCurrency = "SC", BalanceChange = -20, Balance = 80 });
            Assert.Equal("SC", request.VirtualCurrency);
            Assert.Equal(20, request.Amount);
            Assert.Equal("P2", action.playfabID.Value);
            // The currency output on this action is virtualCurrencyModified, not
            // virtualCurrencyResponse as on the add action. The negative BalanceChange of -20 is
            // copied unchanged.
            Assert.Equal("SC", action.virtualCurrencyModified.Value);
            Assert.Equal(-20, action.balanceChange.Value);
            Assert.Equal(80, action.balance.Value);
        }

        [Fact]
        public void ConsumeItemReadsTheRemainingUses()
        {
            var action = ActionHost.Ready(new PVUEActionsClientConsumeItem());
            action.itemInstanceID.Value = "I1";
            action.consumeCount.Value = 2;
            action.characterID.Value = "C9";
            var request = Call<ConsumeItemRequest>(action, "ConsumeItem", new ConsumeItemResult { ItemInstanceId = "I1", RemainingUses = 3 });
            Assert.Equal("I1", request.ItemInstanceId);
            Assert.Equal(2, request.ConsumeCount);
            Assert.Equal("C9", request.CharacterId);
            // The itemID output is taken from the answer's ItemInstanceId, and remainingUses from
            // RemainingUses.
            Assert.Equal("I1", action.itemID.Value);
            Assert.Equal(3, action.remainingUses.Value);
        }

        static Dictionary<string, VirtualCurrencyRechargeTime> Recharges()
        {
            // A single recharge time under the key "EN", read back by ReadInventory.
            return new Dictionary<string, VirtualCurrencyRechargeTime> { { "EN", new VirtualCurrencyRechargeTime() } };
        }

        static void ReadInventory(List<ItemInstance> items, Dictionary<string, VirtualCurrencyRechargeTime> recharges, FsmArray inventory, FsmArray currencyKeys, FsmArray currencyValues, FsmArray rechargeKeys, FsmArray rechargeValues)
        {
            // Checks the three parts of an inventory answer: wrapped items, the currency balances
            // from Coins(), and the recharge times split into keys and wrapped values.
            Wraps<W.ItemInstance, ItemInstance>(items, inventory, w => w.itemInstance);
            ReadCoins(currencyKeys, currencyValues);
            Assert.Equal(new[] { "EN" }, rechargeKeys.Values);
            Wraps<W.VirtualCurrencyRechargeTime, VirtualCurrencyRechargeTime>(new List<VirtualCurrencyRechargeTime>(recharges.Values), rechargeValues, w => w.virtualCurrencyRechargeTime);
        }

        [Fact]
        public void GetUserInventoryWrapsItemsAndRechargeTimes()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserInventory());
            var items = Two<ItemInstance>();
            var recharges = Recharges();
            // GetUserInventory sends no inputs, so the test only confirms that a request was sent.
            Assert.NotNull(Call<GetUserInventoryRequest>(action, "GetUserInventory", new GetUserInventoryResult { Inventory = items, VirtualCurrency = Coins(), VirtualCurrencyRechargeTimes = recharges }));
            ReadInventory(items, recharges, action.inventory, action.VirtualCurrency_Keys, action.VirtualCurrency_Values, action.VirtualCurrencyRecharge_Keys, action.VirtualCurrencyRecharge_Values);
        }

        [Fact]
        public void GetCharacterInventorySendsTheCharacterAndWrapsItsItems()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterInventory());
            action.characterID.Value = "C10";
            action.catalogVersion.Value = "v1";
            var items = Two<ItemInstance>();
            var recharges = Recharges();
            var request = Call<GetCharacterInventoryRequest>(action, "GetCharacterInventory", new GetCharacterInventoryResult { CharacterId = "C10", Inventory = items, VirtualCurrency = Coins(), VirtualCurrencyRechargeTimes = recharges });
            Assert.Equal("C10", request.CharacterId);
            Assert.Equal("v1", request.CatalogVersion);
            // characterIDResponse comes from the answer's CharacterId, which is also "C10" here.
            Assert.Equal("C10", action.characterIDResponse.Value);
            ReadInventory(items, recharges, action.inventory, action.VirtualCurrency_Keys, action.VirtualCurrency_Values, action.VirtualCurrencyRecharge_Keys, action.VirtualCurrencyRecharge_Values);
        }

        [Fact]
        public void PurchaseItemSendsThePriceAndWrapsTheItems()
        {
            var action = ActionHost.Ready(new PVUEActionsClientPurchaseItem());
            action.itemID.Value = "sword";
            action.virtualCurrency.Value = "GC";
            action.price.Value = 30;
            action.catalogVersion.Value = "v1";
            action.storeID.Value = "shop";
            action.characterID.Value = "C11";
            var items = Two<ItemInstance>();
            var request = Call<PurchaseItemRequest>(action, "PurchaseItem", new PurchaseItemResult { Items = items });
            Assert.Equal("sword", request.ItemId);
            Assert.Equal("GC", request.VirtualCurrency);
            // The price is sent as the same int, 30.
            Assert.Equal(30, request.Price);
            Assert.Equal("v1", request.CatalogVersion);
            Assert.Equal("shop", request.StoreId);
            Assert.Equal("C11", request.CharacterId);
            Wraps<W.ItemInstance, ItemInstance>(items, action.items, w => w.itemInstance);
        }

        [Fact]
        public void RedeemCouponSendsTheCodeAndWrapsTheGrantedItems()
        {
            var action = ActionHost.Ready(new PVUEActionsClientRedeemCoupon());
            action.couponCode.Value = "FREE";
            action.catalogVersion.Value = "v1";
            var items = Two<ItemInstance>();
            var request = Call<RedeemCouponRequest>(action, "RedeemCoupon", new RedeemCouponResult { GrantedItems = items });
            Assert.Equal("FREE", request.CouponCode);
            Assert.Equal("v1", request.CatalogVersion);
            // The items granted by the coupon must come out wrapped, in order, in grantedItems.
            Wraps<W.ItemInstance, ItemInstance>(items, action.grantedItems, w => w.itemInstance);
        }

        static UnlockContainerItemResult Unlocked(List<ItemInstance> items)
        {
            // The currency amounts here are uint, while ReadCoins expects boxed ints. So the
            // container actions must write them into the values array as ints to pass.
            return new UnlockContainerItemResult
            {
                UnlockedItemInstanceId = "U1", UnlockedWithItemInstanceId = "K1", GrantedItems = items,
                VirtualCurrency = new Dictionary<string, uint> { { "GC", 5 }, { "SC", 9 } }
            };
        }

        static void ReadUnlocked(List<ItemInstance> items, FsmString unlocked, FsmString unlockedWith, FsmArray granted, FsmArray currencyKeys, FsmArray currencyValues)
        {
            // The two instance ids come from the answer and are written to their own string
            // outputs.
            Assert.Equal("U1", unlocked.Value);
            Assert.Equal("K1", unlockedWith.Value);
            Wraps<W.ItemInstance, ItemInstance>(items, granted, w => w.itemInstance);
            ReadCoins(currencyKeys, currencyValues);
        }

        [Fact]
        public void UnlockContainerInstanceSendsTheKeyAndReadsTheContents()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUnlockContainerInstance());
            action.containerItemInstanceID.Value = "box1";
            action.characterID.Value = "C12";
            action.keyItemInstanceID.Value = "key1";
            action.catalogVersion.Value = "v1";
            var items = Two<ItemInstance>();
            // The container's instance id, the key's instance id, the character and the catalog
            // version are all sent with the request.
            var request = Call<UnlockContainerInstanceRequest>(action, "UnlockContainerInstance", Unlocked(items));
            Assert.Equal("box1", request.ContainerItemInstanceId);
            Assert.Equal("C12", request.CharacterId);
            Assert.Equal("key1", request.KeyItemInstanceId);
            Assert.Equal("v1", request.CatalogVersion);
            ReadUnlocked(items, action.unlockedItemInstanceID, action.unlockedWithItemInstanceID, action.grantedItems, action.VirtualCurrency_Keys, action.VirtualCurrency_Values);
        }

        [Fact]
        public void UnlockContainerItemSendsTheContainerAndReadsTheContents()
        {
            var action = ActionHost.Ready(new PVUEActionsClientUnlockContainerItem());
            action.containerItemID.Value = "chest";
            action.catalogVersion.Value = "v2";
            action.characterID.Value = "C13";
            var items = Two<ItemInstance>();
            // The same answer as the instance variant, read back through the same helper.
            var request = Call<UnlockContainerItemRequest>(action, "UnlockContainerItem", Unlocked(items));
            Assert.Equal("chest", request.ContainerItemId);
            Assert.Equal("v2", request.CatalogVersion);
            Assert.Equal("C13", request.CharacterId);
            ReadUnlocked(items, action.unlockedItemInstanceID, action.unlockedWithItemInstanceID, action.grantedItems, action.VirtualCurrency_Keys, action.VirtualCurrency_Values);
        }

        // Purchases

        [Fact]
        public void StartPurchaseCopiesTheItemsAndWrapsTheCart()
        {
            var action = ActionHost.Ready(new PVUEActionsClientStartPurchase());
            action.catalogVersion.Value = "v1";
            action.storeID.Value = "shop";
            // The source item carries an upgrade list so that the copy of that list can be
            // checked.
            var item = new ItemPurchaseRequest { ItemId = "sword", Quantity = 2, Annotation = "gift", UpgradeFromItems = new List<string> { "dagger" } };
            action.items.Values = new[] { Wrap<W.ItemPurchaseRequest>(w => w.itemPurchaseRequest = item) };
            var contents = Two<CartItem>();
            var options = new List<PaymentOption> { new PaymentOption() };
            var request = Call<StartPurchaseRequest>(action, "StartPurchase", new StartPurchaseResult { OrderId = "O1", Contents = contents, PaymentOptions = options, VirtualCurrencyBalances = Coins() });
            Assert.Equal("v1", request.CatalogVersion);
            Assert.Equal("shop", request.StoreId);
            // Assert.Single requires exactly one item in the request.
            var sent = Assert.Single(request.Items);
            // The sent item is compared field by field, not by reference: ItemId, Quantity as the
            // unsigned 2u, and Annotation.
            Assert.Equal(("sword", 2u, "gift"), (sent.ItemId, sent.Quantity, sent.Annotation));
            Assert.Equal(new[] { "dagger" }, sent.UpgradeFromItems);
            // With the source list set to null, the action is entered a second time with the same
            // answer. The change shows up in the new request, so the items are read from the
            // wrappers on each entry.
            item.UpgradeFromItems = null;
            // A null upgrade list is sent as an empty list, not as null.
            Assert.Empty(Assert.Single(Call<StartPurchaseRequest>(action, "StartPurchase", new StartPurchaseResult { OrderId = "O1", Contents = contents, PaymentOptions = options, VirtualCurrencyBalances = Coins() }).Items).UpgradeFromItems);
            // These outputs are read after the second entry, which answered with the same order,
            // contents, options and balances.
            Assert.Equal("O1", action.orderID.Value);
            Wraps<W.CartItem, CartItem>(contents, action.contents, w => w.cartItem);
            Wraps<W.PaymentOption, PaymentOption>(options, action.paymentOptions, w => w.paymentOption);
            // The VirtualCurrencyBalances dictionary is spread into parallel arrays like the other
            // currency maps.
            ReadCoins(action.VirtualCurrencyBalances_Keys, action.VirtualCurrencyBalances_Values);
        }

        [Fact]
        public void PayForPurchaseReadsTheStatusAndAmounts()
        {
            var action = ActionHost.Ready(new PVUEActionsClientPayForPurchase());
            action.orderID.Value = "O2";
            action.providerName.Value = "Steam";
            action.currency.Value = "RM";
            action.providerTransactionID.Value = "X1";
            var result = new PayForPurchaseResult
            {
                OrderId = "O2", Status = TransactionStatus.Succeeded, VCAmount = new Dictionary<string, int> { { "GC", 100 } }, PurchaseCurrency = "USD", PurchasePrice = 499,
                CreditApplied = 1, ProviderData = "data", PurchaseConfirmationPageURL = "https://pay/ok", VirtualCurrency = Coins()
            };
            var request = Call<PayForPurchaseRequest>(action, "PayForPurchase", result);
            // The four inputs are compared at once as a tuple against the request's fields.
            Assert.Equal(("O2", "Steam", "RM", "X1"), (request.OrderId, request.ProviderName, request.Currency, request.ProviderTransactionId));
            Assert.Equal("O2", action.orderIDResponse.Value);
            // The transaction status enum is written as its name.
            Assert.Equal("Succeeded", action.status.Value);
            Assert.Equal(new[] { "GC" }, action.VCAmount_Keys.Values);
            // The VCAmount dictionary is spread into keys and boxed int values, here GC with 100.
            Assert.Equal(new object[] { 100 }, action.VCAmount_Values.Values);
            Assert.Equal("USD", action.purchaseCurrency.Value);
            Assert.Equal(499, action.purchasePrice.Value);
            // The remaining scalar fields of the answer are each copied into their own outputs.
            Assert.Equal(1, action.creditApplied.Value);
            Assert.Equal("data", action.providerData.Value);
            Assert.Equal("https://pay/ok", action.purchaseConfirmationPageURL.Value);
            ReadCoins(action.VirtualCurrency_Keys, action.VirtualCurrency_Values);
        }

        [Fact]
        public void ConfirmPurchaseWrapsTheItems()
        {
            var action = ActionHost.Ready(new PVUEActionsClientConfirmPurchase());
            action.orderID.Value = "O3";
            var date = new DateTime(2026, 2, 3);
            var items = Two<ItemInstance>();
            Assert.Equal("O3", Call<ConfirmPurchaseRequest>(action, "ConfirmPurchase", new ConfirmPurchaseResult { OrderId = "O3", PurchaseDate = date, Items = items }).OrderId);
            Assert.Equal("O3", action.orderIDResponse.Value);
            // The purchase date is written as DateTime.ToString() text.
            Assert.Equal(date.ToString(), action.purchaseDate.Value);
            Wraps<W.ItemInstance, ItemInstance>(items, action.items, w => w.itemInstance);
        }

        [Fact]
        public void GetPurchaseReadsTheTransaction()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPurchase());
            action.orderID.Value = "O4";
            var date = new DateTime(2026, 2, 4);
            var result = new GetPurchaseResult { OrderId = "O4", PaymentProvider = "PayPal", TransactionId = "X2", TransactionStatus = "Approved", PurchaseDate = date };
            Assert.Equal("O4", Call<GetPurchaseRequest>(action, "GetPurchase", result).OrderId);
            Assert.Equal("O4", action.orderIDResponse.Value);
            Assert.Equal("PayPal", action.paymentProvider.Value);
            Assert.Equal("X2", action.transactionID.Value);
            Assert.Equal("Approved", action.transactionStatus.Value);
            // The purchase date is written as text in the same way as for ConfirmPurchase.
            Assert.Equal(date.ToString(), action.purchaseDate.Value);
        }

        [Fact]
        public void GetPaymentTokenReadsTheToken()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPaymentToken());
            action.tokenProvider.Value = "xsolla";
            Assert.Equal("xsolla", Call<GetPaymentTokenRequest>(action, "GetPaymentToken", new GetPaymentTokenResult { OrderId = "O5", ProviderToken = "pt" }).TokenProvider);
            // Both outputs come from the answer: OrderId into orderID and ProviderToken into
            // providerToken.
            Assert.Equal("O5", action.orderID.Value);
            Assert.Equal("pt", action.providerToken.Value);
        }

        // Failure

        [Fact]
        public void AFailedCallWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // The service is set to fail with InvalidParams before the action is entered. Call is
            // not used here because it asserts success.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            var action = ActionHost.Ready(new PVUEActionsClientUpdateCharacterData());
            action.characterID.Value = "C14";
            // An error event named "error" is given so that the action has an event to send on
            // failure.
            action.errorEvent = new FsmEvent("error");
            action.OnEnter();
            // The error output holds the error code's name as text.
            Assert.Equal("InvalidParams", action.error.Value);
            // Exactly one event must be sent, and it must be the error event.
            Assert.Equal(new[] { "error" }, action.Fsm.EventsSent.ConvertAll(e => e.Name));
            // Finished stays false on the failure path.
            Assert.False(action.Finished);
        }
    }
}
