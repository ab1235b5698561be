/*
 * Tests PlayMaker state actions that call the PlayFab server API, one action or group of sibling
 * actions per test. Each test readies an action, fills its Fsm variables, and installs an answer
 * for one server path through Service.Answers or Empty. That answer asserts the request fields and
 * returns a canned result. The test then calls OnEnter and checks the Fsm variables the action
 * wrote before running the Finishes step. Wrap and Unwrap move PlayFab models in and out of the
 * ScriptableObject wrapper types under W that the actions keep in FsmArray variables, and Field
 * lets one theory cover sibling action types by reading variables by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;
using Xunit;
using static Actions.Tests.Steps;
using W = WeltaLin.ServerModels;

namespace Actions.Tests
{
    /// <summary>
    /// The class has no fields. Each test builds its own action and its own answer, and every test
    /// sets that answer before calling OnEnter.
    /// </summary>
    public class ServerPlayersTests
    {
        // ---- helpers ----

        static TW[] Wrap<TW, TM>(Action<TW, TM> set, params TM[] models) where TW : ScriptableObject
        {
            // Creates one fresh wrapper per model through ScriptableObject.CreateInstance and lets
            // set store the model in it, so the output keeps the input order. For example, two
            // StatisticUpdate models become two wrappers holding them at indexes 0 and 1.
            return Array.ConvertAll(models, m => { TW w = ScriptableObject.CreateInstance<TW>(); set(w, m); return w; });
        }

        static TM[] Unwrap<TW, TM>(FsmArray array, Func<TW, TM> get)
        {
            // Assert.IsType needs the runtime type to be exactly TW[], so an object[] or an array
            // of a derived type fails the test here. Only then is each wrapper mapped back to its
            // model through get, keeping array order.
            return Array.ConvertAll(Assert.IsType<TW[]>(array.Values), w => get(w));
        }

        /// <summary>Answers a call whose result the action does not read, after checking its request.</summary>
        static void Empty<TRequest>(string path, Action<TRequest> check)
        {
            // The check runs before the EmptyResponse is built, so a failing assertion in it stops
            // that answer from returning a result.
            Service.Answers<TRequest>(path, r => { check(r); return new EmptyResponse(); });
        }

        /// <summary>Readies an action of the given type, as the editor leaves it.</summary>
        static FsmStateAction Ready(Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the type. The
            // cast throws InvalidCastException if the type is not an FsmStateAction, which is why
            // the theories pass only action types.
            return ActionHost.Ready((FsmStateAction)Activator.CreateInstance(type));
        }

        /// <summary>The action's Fsm variable of that name; the sibling actions spell some of them with another case.</summary>
        static T Field<T>(FsmStateAction action, string name)
        {
            // IgnoreCase lets a name such as "playfabID" match a field spelled with different
            // case. If no public instance field matches, GetField returns null and the GetValue
            // call throws. If two fields differ only by case, GetField throws
            // AmbiguousMatchException. The cast to T throws when the field has another type.
            return (T)action.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue(action);
        }

        // ---- data readers: keys and records come out as two arrays paired by index ----

        static Dictionary<string, UserDataRecord> ReadWith(FsmStateAction a)
        {
            // Sets the inputs every data reader shares: player id, two keys and a data version to
            // compare against. It returns the records that the caller's answer hands back.
            Field<FsmString>(a, "playfabID").Value = "PF1";
            // The key order hp, xp is the order the answer expects in the request and the order
            // AssertRead expects in Data_Keys.
            Field<FsmArray>(a, "keys").Values = new[] { "hp", "xp" };
            // The Fsm int 3 is expected to reach the request as the unsigned value 3u.
            Field<FsmInt>(a, "ifChangedFromDataVersion").Value = 3;
            // Two separate record instances, so AssertRead can tell which record landed at which
            // index.
            return new Dictionary<string, UserDataRecord> { ["hp"] = new UserDataRecord(), ["xp"] = new UserDataRecord() };
        }

        /// <summary>
        /// Shared tail of the reader theories. Keys and records come back as parallel arrays:
        /// Data_Keys[i] names the record wrapped at Data_Values[i].
        /// </summary>
        static void AssertRead(FsmStateAction a, Dictionary<string, UserDataRecord> data)
        {
            // Expects the keys in the order the dictionary was filled, hp then xp.
            Assert.Equal(new[] { "hp", "xp" }, Field<FsmArray>(a, "Data_Keys").Values);
            // Data_Values must be an array of the record wrapper type. Each wrapper must hold the
            // record for the key at the same index, with hp first and xp second.
            Assert.Equal(new[] { data["hp"], data["xp"] }, Unwrap<W.UserDataRecord, UserDataRecord>(Field<FsmArray>(a, "Data_Values"), w => w.userDataRecord));
            // 9 is the DataVersion the answers return, copied into the dataVersion variable.
            Assert.Equal(9, Field<FsmInt>(a, "dataVersion").Value);
            Finishes(a);
        }

        /// <summary>
        /// The six reader types share variable names up to case, so one theory covers them all. In
        /// the last row the type name says InternalPublisher while the path says PublisherInternal,
        /// and the path is what the answer is keyed on.
        /// </summary>
        [Theory]
        [InlineData(typeof(PVUEActionsServerGetUserData), "/Server/GetUserData")]
        [InlineData(typeof(PVUEActionsServerGetUserInternalData), "/Server/GetUserInternalData")]
        [InlineData(typeof(PVUEActionsServerGetUserReadOnlyData), "/Server/GetUserReadOnlyData")]
        [InlineData(typeof(PVUEActionsServerGetUserPublisherData), "/Server/GetUserPublisherData")]
        [InlineData(typeof(PVUEActionsServerGetUserInternalPublisherData), "/Server/GetUserPublisherInternalData")]
        [InlineData(typeof(PVUEActionsServerGetUserPublisherReadOnlyData), "/Server/GetUserPublisherReadOnlyData")]
        public void UserDataReadersWritePlayerKeysRecordsAndVersion(Type type, string path)
        {
            var a = Ready(type);
            var data = ReadWith(a);
            Service.Answers<GetUserDataRequest>(path, r =>
            {
                // Compares player id and version in one tuple. The "PF1" and 3 set by ReadWith
                // must both reach the request.
                Assert.Equal(("PF1", 3u), (r.PlayFabId, r.IfChangedFromDataVersion));
                Assert.Equal(new[] { "hp", "xp" }, r.Keys);
                // The answer reuses the records ReadWith returned, so AssertRead can compare by
                // those same objects.
                return new GetUserDataResult { PlayFabId = "PF1", Data = data, DataVersion = 9 };
            });
            a.OnEnter();
            // Only some reader types declare thePlayfabID. Type.GetField here is case-sensitive
            // and public-only, so a type without that exact field skips the check.
            if (type.GetField("thePlayfabID") != null)
            {
                // Where the field exists, the result's PlayFabId is written back into it.
                Assert.Equal("PF1", Field<FsmString>(a, "thePlayfabID").Value);
            }
            AssertRead(a, data);
        }

        /// <summary>
        /// Character readers take the same inputs as user readers plus a character id, and their
        /// answer is a GetCharacterDataResult.
        /// </summary>
        [Theory]
        [InlineData(typeof(PVUEActionsServerGetCharacterData), "/Server/GetCharacterData")]
        [InlineData(typeof(PVUEActionsServerGetCharacterInternalData), "/Server/GetCharacterInternalData")]
        [InlineData(typeof(PVUEActionsServerGetCharacterReadOnlyData), "/Server/GetCharacterReadOnlyData")]
        public void CharacterDataReadersWriteCharacterKeysRecordsAndVersion(Type type, string path)
        {
            var a = Ready(type);
            var data = ReadWith(a);
            // Set after ReadWith, which knows nothing of characters.
            Field<FsmString>(a, "characterID").Value = "C1";
            Service.Answers<GetCharacterDataRequest>(path, r =>
            {
                // Player id, character id and the unsigned version 3 must all reach the request.
                Assert.Equal(("PF1", "C1", 3u), (r.PlayFabId, r.CharacterId, r.IfChangedFromDataVersion));
                Assert.Equal(new[] { "hp", "xp" }, r.Keys);
                return new GetCharacterDataResult { CharacterId = "C1", Data = data, DataVersion = 9 };
            });
            a.OnEnter();
            // The result's CharacterId goes to a separate output variable, characterIDResponse,
            // not back into characterID.
            Assert.Equal("C1", Field<FsmString>(a, "characterIDResponse").Value);
            AssertRead(a, data);
        }

        // ---- data writers: keys pair with values by index, extra values are left out ----

        /// <summary>Two keys, three values, one key to remove, and the Public permission where the action has one.</summary>
        static void WriteWith(FsmStateAction a)
        {
            // Fills the writer inputs. Each writer type takes the same variable names up to case.
            Field<FsmString>(a, "playfabID").Value = "PF1";
            Field<FsmArray>(a, "Data_Keys").Values = new[] { "b", "a" };
            // Three values for two keys. Pairing by index gives b→2 and a→1, and "extra" has no
            // key, so it must not appear in the request.
            Field<FsmArray>(a, "Data_Values").Values = new[] { "2", "1", "extra" };
            Field<FsmArray>(a, "KeysToRemove").Values = new[] { "old" };
            // The null-conditional call skips types with no permission field. Where one exists,
            // the field must accept a UserDataPermission value or SetValue throws.
            a.GetType().GetField("permission", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.SetValue(a, UserDataPermission.Public);
        }

        /// <summary>
        /// Takes the request fields one by one, because the user, internal and character requests
        /// are different types. It returns an UpdateUserDataResult with version 4, the value
        /// AssertWriteDone looks for.
        /// </summary>
        static object AssertWritten(string id, Dictionary<string, string> data, List<string> remove)
        {
            Assert.Equal("PF1", id);
            // Only the two keyed pairs; the unpaired third value is absent.
            Assert.Equal(new Dictionary<string, string> { ["b"] = "2", ["a"] = "1" }, data);
            Assert.Equal(new[] { "old" }, remove);
            return new UpdateUserDataResult { DataVersion = 4 };
        }

        static void AssertWriteDone(FsmStateAction a)
        {
            // 4 is the DataVersion the answers return.
            Assert.Equal(4, Field<FsmInt>(a, "dataVersion").Value);
            Finishes(a);
        }

        /// <summary>
        /// Writers whose request type is UpdateUserDataRequest, which carries a permission.
        /// WriteWith set that permission to Public on these actions.
        /// </summary>
        [Theory]
        [InlineData(typeof(PVUEActionsServerUpdateUserData), "/Server/UpdateUserData")]
        [InlineData(typeof(PVUEActionsServerUpdateUserReadOnlyData), "/Server/UpdateUserReadOnlyData")]
        [InlineData(typeof(PVUEActionsServerUpdateUserPublisherData), "/Server/UpdateUserPublisherData")]
        [InlineData(typeof(PVUEActionsServerUpdateUserPublisherReadOnlyData), "/Server/UpdateUserPublisherReadOnlyData")]
        public void UserDataWritersPairKeysWithValuesByIndex(Type type, string path)
        {
            var a = Ready(type);
            WriteWith(a);
            Service.Answers<UpdateUserDataRequest>(path, r =>
            {
                // The Public permission set through reflection must arrive on the request.
                Assert.Equal(UserDataPermission.Public, r.Permission);
                return AssertWritten(r.PlayFabId, r.Data, r.KeysToRemove);
            });
            a.OnEnter();
            AssertWriteDone(a);
        }

        /// <summary>
        /// Internal writers send UpdateUserInternalDataRequest, and this theory checks no
        /// permission on it.
        /// </summary>
        [Theory]
        [InlineData(typeof(PVUEActionsServerUpdateUserInternalData), "/Server/UpdateUserInternalData")]
        [InlineData(typeof(PVUEActionsServerUpdateUserPublisherInternalData), "/Server/UpdateUserPublisherInternalData")]
        public void InternalDataWritersPairKeysWithValuesByIndex(Type type, string path)
        {
            var a = Ready(type);
            WriteWith(a);
            // The answer returns the UpdateUserDataResult from AssertWritten, so the action reads
            // version 4 from it.
            Service.Answers<UpdateUserInternalDataRequest>(path, r => AssertWritten(r.PlayFabId, r.Data, r.KeysToRemove));
            a.OnEnter();
            AssertWriteDone(a);
        }

        /// <summary>
        /// Character writers need characterID besides the WriteWith inputs, and send both a
        /// character id and a permission.
        /// </summary>
        [Theory]
        [InlineData(typeof(PVUEActionsServerUpdateCharacterData), "/Server/UpdateCharacterData")]
        [InlineData(typeof(PVUEActionsServerUpdateCharacterInternalData), "/Server/UpdateCharacterInternalData")]
        [InlineData(typeof(PVUEActionsServerUpdateCharacterReadOnlyData), "/Server/UpdateCharacterReadOnlyData")]
        public void CharacterDataWritersPairKeysWithValuesByIndex(Type type, string path)
        {
            var a = Ready(type);
            WriteWith(a);
            // Set after WriteWith, which fills only the fields the writers share.
            Field<FsmString>(a, "characterID").Value = "C1";
            Service.Answers<UpdateCharacterDataRequest>(path, r =>
            {
                Assert.Equal(("C1", UserDataPermission.Public), (r.CharacterId, r.Permission));
                // The UpdateUserDataResult AssertWritten returns is discarded here, because this
                // path answers with UpdateCharacterDataResult. The next line keeps version 4 so
                // AssertWriteDone still holds.
                AssertWritten(r.PlayFabId, r.Data, r.KeysToRemove);
                return new UpdateCharacterDataResult { DataVersion = 4 };
            });
            a.OnEnter();
            AssertWriteDone(a);
        }

        [Fact]
        public void UpdateCharacterStatisticsPairsNamesWithValuesByIndex()
        {
            // The concrete type is used, so its variables are reached directly instead of through
            // Field.
            var a = ActionHost.Ready(new PVUEActionsServerUpdateCharacterStatistics());
            a.playfabID.Value = "PF1";
            a.characterID.Value = "C1";
            a.CharacterStatistics_Keys.Values = new[] { "mp", "hp" };
            // Three values for two keys. Pairing gives mp→7 and hp→5, and the unpaired 9 is
            // dropped. The boxed ints must come out as an int dictionary.
            a.CharacterStatistics_Value.Values = new object[] { 7, 5, 9 };
            Empty<UpdateCharacterStatisticsRequest>("/Server/UpdateCharacterStatistics", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                Assert.Equal("C1", r.CharacterId);
                Assert.Equal(new Dictionary<string, int> { ["mp"] = 7, ["hp"] = 5 }, r.CharacterStatistics);
            });
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void WritePlayerEventPairsBodyKeysWithValuesByIndex()
        {
            // The event body is built from two parallel arrays paired by index, like the data
            // writers.
            var a = ActionHost.Ready(new PVUEActionsServerWritePlayerEvent());
            a.playfabID.Value = "PF1";
            a.eventName.Value = "player_won";
            // The action must parse this string into a DateTime with the same year, month, day,
            // hour, minute and second, as checked below.
            a.timeStamp.Value = "2026-01-02T03:04:05";
            a.Body_Keys.Values = new[] { "score", "map" };
            // Values of mixed types, an int and a string, stay as objects in the request body.
            a.Body_Values.Values = new object[] { 12, "north" };
            Service.Answers<WriteServerPlayerEventRequest>("/Server/WritePlayerEvent", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                Assert.Equal("player_won", r.EventName);
                Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), r.Timestamp);
                Assert.Equal(new Dictionary<string, object> { ["score"] = 12, ["map"] = "north" }, r.Body);
                return new WritePlayerEventResult { EventId = "E1" };
            });
            a.OnEnter();
            // The EventId of the result is written to eventID.
            Assert.Equal("E1", a.eventID.Value);
            Finishes(a);
        }

        // ---- statistics ----

        [Fact]
        public void GetCharacterStatisticsSplitsNamesAndValues()
        {
            // The reverse of the update test: the result dictionary is split into two parallel
            // arrays.
            var a = ActionHost.Ready(new PVUEActionsServerGetCharacterStatistics());
            a.playfabID.Value = "PF1";
            a.characterID.Value = "C1";
            Service.Answers<GetCharacterStatisticsRequest>("/Server/GetCharacterStatistics", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                Assert.Equal("C1", r.CharacterId);
                return new GetCharacterStatisticsResult { CharacterStatistics = new Dictionary<string, int> { ["hp"] = 5, ["mp"] = 7 } };
            });
            a.OnEnter();
            // Names are expected in the order the result dictionary was filled.
            Assert.Equal(new[] { "hp", "mp" }, a.CharacterStatistics_Keys.Values);
            // Values are expected as boxed ints in an object array, at the same indexes as their
            // names.
            Assert.Equal(new object[] { 5, 7 }, a.CharacterStatistics_Value.Values);
            Finishes(a);
        }

        [Fact]
        public void UpdatePlayerStatisticsSendsTheWrappedUpdates()
        {
            // The updates are wrapped and placed in the action. The request must carry these same
            // models in the same order.
            var updates = new[] { new StatisticUpdate(), new StatisticUpdate() };
            var a = ActionHost.Ready(new PVUEActionsServerUpdatePlayerStatistics());
            a.playfabID.Value = "PF1";
            a.statistics.Values = Wrap<W.StatisticUpdate, StatisticUpdate>((w, m) => w.statisticUpdate = m, updates);
            Service.Answers<UpdatePlayerStatisticsRequest>("/Server/UpdatePlayerStatistics", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                Assert.Equal(updates, r.Statistics);
                return new UpdatePlayerStatisticsResult();
            });
            a.OnEnter();
            Finishes(a);
        }

        /// <summary>
        /// Installs the GetPlayerStatistics answer shared by two tests. It checks the player id,
        /// runs the caller's extra check, and returns two new values. The list is returned so the
        /// caller can compare the action's output to it.
        /// </summary>
        static List<StatisticValue> AnswersStatistics(Action<GetPlayerStatisticsRequest> check)
        {
            var values = new List<StatisticValue> { new StatisticValue(), new StatisticValue() };
            Service.Answers<GetPlayerStatisticsRequest>("/Server/GetPlayerStatistics", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                check(r);
                // The returned list is the same one the caller receives, so unwrapped results can
                // be compared against it.
                return new GetPlayerStatisticsResult { PlayFabId = "PF1", Statistics = values };
            });
            return values;
        }

        [Fact]
        public void GetPlayerStatisticsSendsNamesAndWrapsTheValues()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerStatistics());
            a.playfabID.Value = "PF1";
            a.statisticNames.Values = new[] { "kills", "wins" };
            var values = AnswersStatistics(r =>
            {
                Assert.Equal(new[] { "kills", "wins" }, r.StatisticNames);
                // With no name versions given, the request must still hold an empty collection.
                // Assert.Empty throws on null.
                Assert.Empty(r.StatisticNameVersions);
            });
            a.OnEnter();
            Assert.Equal("PF1", a.playfabIDResponse.Value);
            // The result's player id lands in playfabIDResponse, and each value lands in its own
            // wrapper.
            Assert.Equal(values, Unwrap<W.StatisticValue, StatisticValue>(a.statistics, w => w.statisticValue));
            Finishes(a);
        }

        [Fact]
        public void GetPlayerStatisticsSendsNameVersionsInOrder()
        {
            var versions = new[] { new StatisticNameVersion(), new StatisticNameVersion() };
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerStatistics());
            a.playfabID.Value = "PF1";
            // The converse of the previous test: only name versions are set, through wrappers.
            a.statisticNameVersions.Values = Wrap<W.StatisticNameVersion, StatisticNameVersion>((w, m) => w.statisticNameVersion = m, versions);
            AnswersStatistics(r =>
            {
                // With no names given, the names collection must be empty rather than null.
                Assert.Empty(r.StatisticNames);
                Assert.Equal(versions, r.StatisticNameVersions);
            });
            a.OnEnter();
            // Only the count is checked here; the wrapping itself is covered by the previous test.
            Assert.Equal(2, a.statistics.Length);
            Finishes(a);
        }

        [Fact]
        public void GetPlayerStatisticVersionsWrapsEachVersion()
        {
            var versions = new List<PlayerStatisticVersion> { new PlayerStatisticVersion(), new PlayerStatisticVersion() };
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerStatisticVersions());
            a.statisticName.Value = "kills";
            Service.Answers<GetPlayerStatisticVersionsRequest>("/Server/GetPlayerStatisticVersions", r =>
            {
                Assert.Equal("kills", r.StatisticName);
                return new GetPlayerStatisticVersionsResult { StatisticVersions = versions };
            });
            a.OnEnter();
            // Each version from the result must come back in its own wrapper, in order.
            Assert.Equal(versions, Unwrap<W.PlayerStatisticVersion, PlayerStatisticVersion>(a.statisticVersions, w => w.playerStatisticVersion));
            Finishes(a);
        }

        // ---- leaderboards ----

        static List<PlayerLeaderboardEntry> Entries()
        {
            // Shared by the three leaderboard tests. The caller keeps this list to compare against
            // what the action stores.
            return new List<PlayerLeaderboardEntry> { new PlayerLeaderboardEntry(), new PlayerLeaderboardEntry() };
        }

        /// <summary>
        /// Unwraps the action's leaderboard array and compares it, entry by entry, with the
        /// answered list.
        /// </summary>
        static void AssertEntries(List<PlayerLeaderboardEntry> entries, FsmArray board)
        {
            Assert.Equal(entries, Unwrap<W.PlayerLeaderboardEntry, PlayerLeaderboardEntry>(board, w => w.playerLeaderboardEntry));
        }

        [Fact]
        public void GetLeaderboardWrapsEachEntry()
        {
            var entries = Entries();
            var a = ActionHost.Ready(new PVUEActionsServerGetLeaderboard());
            a.statisticName.Value = "kills";
            a.startPosition.Value = 5;
            a.maxResultsCount.Value = 20;
            Service.Answers<GetLeaderboardRequest>("/Server/GetLeaderboard", r =>
            {
                // Name, start position 5 and result count 20 must all reach the request.
                Assert.Equal(("kills", 5, 20), (r.StatisticName, r.StartPosition, r.MaxResultsCount));
                return new GetLeaderboardResult { Leaderboard = entries };
            });
            a.OnEnter();
            AssertEntries(entries, a.leaderBoard);
            Finishes(a);
        }

        [Fact]
        public void GetFriendLeaderboardSendsTheFriendFlags()
        {
            var entries = Entries();
            var a = ActionHost.Ready(new PVUEActionsServerGetFriendLeaderboard());
            a.playfabID.Value = "PF1";
            a.statisticName.Value = "kills";
            a.startPosition.Value = 5;
            a.maxResultsCount.Value = 20;
            // On this action the Steam flag is a plain bool, not an Fsm variable. The Facebook
            // flag is left as the action has it after Ready, and the request is expected to carry
            // true for it.
            a.includeSteamFriends = false;
            Service.Answers<GetFriendLeaderboardRequest>("/Server/GetFriendLeaderboard", r =>
            {
                Assert.Equal(("PF1", "kills", 5, 20), (r.PlayFabId, r.StatisticName, r.StartPosition, r.MaxResultsCount));
                Assert.False(r.IncludeSteamFriends);
                Assert.True(r.IncludeFacebookFriends);
                return new GetLeaderboardResult { Leaderboard = entries };
            });
            a.OnEnter();
            AssertEntries(entries, a.leaderBoard);
            Finishes(a);
        }

        [Fact]
        public void GetLeaderboardAroundUserWrapsEachEntry()
        {
            var entries = Entries();
            var a = ActionHost.Ready(new PVUEActionsServerGetLeaderboardAroundUser());
            a.playfabID.Value = "PF1";
            a.statisticName.Value = "kills";
            a.maxResultsCount.Value = 20;
            Service.Answers<GetLeaderboardAroundUserRequest>("/Server/GetLeaderboardAroundUser", r =>
            {
                Assert.Equal(("PF1", "kills", 20), (r.PlayFabId, r.StatisticName, r.MaxResultsCount));
                return new GetLeaderboardAroundUserResult { Leaderboard = entries };
            });
            a.OnEnter();
            AssertEntries(entries, a.leaderBoard);
            Finishes(a);
        }

        // ---- friends ----

        [Fact]
        public void AddFriendSendsEveryFriendIdentifier()
        {
            var a = ActionHost.Ready(new PVUEActionsServerAddFriend());
            a.playfabID.Value = "PF1";
            a.friendPlayfabID.Value = "PF2";
            a.friendUserName.Value = "bob";
            a.friendEmail.Value = "bob@example.com";
            a.friendTitleDisplayName.Value = "Bob";
            // All five friend identifiers are sent together in one request.
            Empty<AddFriendRequest>("/Server/AddFriend", r => Assert.Equal(("PF1", "PF2", "bob", "bob@example.com", "Bob"),
                (r.PlayFabId, r.FriendPlayFabId, r.FriendUsername, r.FriendEmail, r.FriendTitleDisplayName)));
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void RemoveFriendSendsBothIds()
        {
            var a = ActionHost.Ready(new PVUEActionsServerRemoveFriend());
            a.playfabID.Value = "PF1";
            a.friendPlayfabID.Value = "PF2";
            Empty<RemoveFriendRequest>("/Server/RemoveFriend", r => Assert.Equal(("PF1", "PF2"), (r.PlayFabId, r.FriendPlayFabId)));
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void SetFriendTagsSendsTheTags()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSetFriendTags());
            // This action spells its player id field playfabId, unlike most siblings here.
            a.playfabId.Value = "PF1";
            a.friendPlayfabID.Value = "PF2";
            a.tags.Values = new[] { "guild", "rival" };
            Empty<SetFriendTagsRequest>("/Server/SetFriendTags", r =>
            {
                Assert.Equal(("PF1", "PF2"), (r.PlayFabId, r.FriendPlayFabId));
                // The tag strings from the Fsm array must arrive in order.
                Assert.Equal(new[] { "guild", "rival" }, r.Tags);
            });
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void GetFriendsListSendsTheConstraintsAndWrapsEachFriend()
        {
            // The constraints model is placed inside a wrapper. The action must take the model out
            // of it for the request.
            var constraints = ScriptableObject.CreateInstance<W.PlayerProfileViewConstraints>();
            constraints.playerProfileViewConstraints = new PlayerProfileViewConstraints();
            var friends = new List<FriendInfo> { new FriendInfo(), new FriendInfo() };
            var a = ActionHost.Ready(new PVUEActionsServerGetFriendsList());
            a.playfabID.Value = "PF1";
            // Here the Steam flag is an FsmBool. The Facebook flag is not set and is expected
            // false on the request.
            a.includeSteamFriends.Value = true;
            // The field name profileContraints is used as the action spells it.
            a.profileContraints.Value = constraints;
            Service.Answers<GetFriendsListRequest>("/Server/GetFriendsList", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                Assert.True(r.IncludeSteamFriends);
                Assert.False(r.IncludeFacebookFriends);
                // Assert.Same requires the very model held in the wrapper, not an equal copy.
                Assert.Same(constraints.playerProfileViewConstraints, r.ProfileConstraints);
                return new GetFriendsListResult { Friends = friends };
            });
            a.OnEnter();
            // Each friend from the result must come back in its own wrapper, in order.
            Assert.Equal(friends, Unwrap<W.FriendInfo, FriendInfo>(a.friends, w => w.friendInfo));
            Finishes(a);
        }

        [Fact]
        public void AwardSteamAchievementSendsAndWrapsTheItems()
        {
            // One item is sent and two are granted, so the test can tell the input array from the
            // output array.
            var sent = new[] { new AwardSteamAchievementItem() };
            var granted = new List<AwardSteamAchievementItem> { new AwardSteamAchievementItem(), new AwardSteamAchievementItem() };
            var a = ActionHost.Ready(new PVUEActionsServerAwardSteamAchievement());
            // The results array the editor leaves is of the wrapper type the action stores.
            Assert.IsType<W.AwardSteamAchievementItem[]>(a.achievementResults.Values);
            // The achievements to send go in as wrappers.
            a.achievements.Values = Wrap<W.AwardSteamAchievementItem, AwardSteamAchievementItem>((w, m) => w.awardSteamAchievementItem = m, sent);
            Service.Answers<AwardSteamAchievementRequest>("/Server/AwardSteamAchievement", r =>
            {
                Assert.Equal(sent, r.Achievements);
                return new AwardSteamAchievementResult { AchievementResults = granted };
            });
            a.OnEnter();
            // The granted items replace the results array, one wrapper per item.
            Assert.Equal(granted, Unwrap<W.AwardSteamAchievementItem, AwardSteamAchievementItem>(a.achievementResults, w => w.awardSteamAchievementItem));
            Finishes(a);
        }

        // ---- player ids, profile and account ----

        [Fact]
        public void GetPlayfabIDsFromFacebookIDsWrapsEachPair()
        {
            // Each Facebook-to-PlayFab pair from the result must come back in its own wrapper in
            // data.
            var pairs = new List<FacebookPlayFabIdPair> { new FacebookPlayFabIdPair(), new FacebookPlayFabIdPair() };
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayfabIDsFromFacebookIDs());
            a.facebookIDs.Values = new[] { "fb1", "fb2" };
            Service.Answers<GetPlayFabIDsFromFacebookIDsRequest>("/Server/GetPlayFabIDsFromFacebookIDs", r =>
            {
                Assert.Equal(new[] { "fb1", "fb2" }, r.FacebookIDs);
                return new GetPlayFabIDsFromFacebookIDsResult { Data = pairs };
            });
            a.OnEnter();
            Assert.Equal(pairs, Unwrap<W.FacebookPlayFabIdPair, FacebookPlayFabIdPair>(a.data, w => w.facebookPlayFabIdPair));
            Finishes(a);
        }

        [Fact]
        public void GetPlayfabIDsFromSteamIDsWrapsEachPair()
        {
            var pairs = new List<SteamPlayFabIdPair> { new SteamPlayFabIdPair(), new SteamPlayFabIdPair() };
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayfabIDsFromSteamIDs());
            // The Steam ids go in as strings and must arrive in order.
            a.steamStringIDs.Values = new[] { "st1", "st2" };
            Service.Answers<GetPlayFabIDsFromSteamIDsRequest>("/Server/GetPlayFabIDsFromSteamIDs", r =>
            {
                Assert.Equal(new[] { "st1", "st2" }, r.SteamStringIDs);
                return new GetPlayFabIDsFromSteamIDsResult { Data = pairs };
            });
            a.OnEnter();
            Assert.Equal(pairs, Unwrap<W.SteamPlayFabIdPair, SteamPlayFabIdPair>(a.data, w => w.steamPlayFabIdPair));
            Finishes(a);
        }

        [Fact]
        public void GetPlayerProfileSendsTheConstraintsAndWrapsTheProfile()
        {
            var constraints = ScriptableObject.CreateInstance<W.PlayerProfileViewConstraints>();
            constraints.playerProfileViewConstraints = new PlayerProfileViewConstraints();
            var profile = new PlayerProfileModel();
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerProfile());
            a.playfabID.Value = "PF1";
            a.profileContraints.Value = constraints;
            Service.Answers<GetPlayerProfileRequest>("/Server/GetPlayerProfile", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                // The profile request must carry the same constraints object held in the wrapper.
                Assert.Same(constraints.playerProfileViewConstraints, r.ProfileConstraints);
                return new GetPlayerProfileResult { PlayerProfile = profile };
            });
            a.OnEnter();
            // Assert.IsType returns the value cast to the wrapper type, and Same then requires the
            // result's profile object itself.
            Assert.Same(profile, Assert.IsType<W.PlayerProfileModel>(a.playerProfileModel.Value).playerProfileModel);
            Finishes(a);
        }

        [Fact]
        public void GetPlayerCombinedInfoSendsTheParametersAndWrapsThePayload()
        {
            var parameters = ScriptableObject.CreateInstance<W.GetPlayerCombinedInfoRequestParams>();
            parameters.getPlayerCombinedInfoRequestParams = new GetPlayerCombinedInfoRequestParams();
            var payload = new GetPlayerCombinedInfoResultPayload();
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerCombinedInfo());
            a.playfabID.Value = "PF1";
            a.infoRequestParameters.Value = parameters;
            Service.Answers<GetPlayerCombinedInfoRequest>("/Server/GetPlayerCombinedInfo", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                // The combined-info request must carry the same parameters object held in the
                // wrapper.
                Assert.Same(parameters.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
                return new GetPlayerCombinedInfoResult { PlayFabId = "PF1", InfoResultPayload = payload };
            });
            a.OnEnter();
            // The result's player id goes to playfabIDResult, and its payload goes in a wrapper in
            // infoResultPayload.
            Assert.Equal("PF1", a.playfabIDResult.Value);
            Assert.Same(payload, Assert.IsType<W.GetPlayerCombinedInfoResultPayload>(a.infoResultPayload.Value).getPlayerCombinedInfoResultPayload);
            Finishes(a);
        }

        [Fact]
        public void AuthenticateSessionTicketWrapsTheUserInfo()
        {
            var info = new UserAccountInfo();
            var a = ActionHost.Ready(new PVUEActionsServerAuthenticateSessionTicket());
            a.sessionTicket.Value = "ticket-1";
            Service.Answers<AuthenticateSessionTicketRequest>("/Server/AuthenticateSessionTicket", r =>
            {
                Assert.Equal("ticket-1", r.SessionTicket);
                return new AuthenticateSessionTicketResult { UserInfo = info };
            });
            a.OnEnter();
            // The user info from the result is stored by reference inside a wrapper.
            Assert.Same(info, Assert.IsType<W.UserAccountInfo>(a.userInfo.Value).userAccountInfo);
            Finishes(a);
        }

        [Fact]
        public void GetUserAccountInfoSpreadsTheLinkedAccounts()
        {
            // One DateTime is used for every date field, so each date output can be compared with
            // created.ToString(). That string depends on the current culture.
            var created = new DateTime(2026, 1, 2);
            var info = new UserAccountInfo
            {
                PlayFabId = "PF1", Created = created, Username = "bob",
                TitleInfo = new UserTitleInfo { DisplayName = "Bob", Origination = UserOrigination.Steam, Created = created, FirstLogin = created, LastLogin = created, isBanned = true },
                PrivateInfo = new UserPrivateAccountInfo { Email = "bob@example.com" },
                SteamInfo = new UserSteamInfo { SteamId = "st1", SteamCountry = "NL", SteamCurrency = Currency.EUR, SteamActivationStatus = TitleActivationStatus.ActivatedSteam },
                GoogleInfo = new UserGoogleInfo { GoogleId = "g1", GoogleEmail = "bob@gmail.example", GoogleLocale = "nl", GoogleGender = "m" },
                XboxInfo = new UserXboxInfo { XboxUserId = "x1" }
            };
            // The action flattens the account info into separate Fsm variables, one per shown
            // field.
            var a = ActionHost.Ready(new PVUEActionsServerGetUserAccountInfo());
            a.PlayfabID.Value = "PF1";
            a.facebookInfoID.Value = "kept";
            Service.Answers<GetUserAccountInfoRequest>("/Server/GetUserAccountInfo", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                return new GetUserAccountInfoResult { UserInfo = info };
            });
            a.OnEnter();
            Assert.Equal(("PF1", created.ToString(), "bob"), (a.thePlayFabID.Value, a.created.Value, a.userName.Value));
            // Enum values such as the origination come out as their names.
            Assert.Equal(("Bob", "Steam", created.ToString()), (a.titleInfoDisplayName.Value, a.titleInfoOrigination.Value, a.titleInfoLastLogin.Value));
            Assert.True(a.titleInfoIsBanned.Value);
            Assert.Equal("bob@example.com", a.privateInfoEmail.Value);
            // The Steam currency and activation status also come out as enum names.
            Assert.Equal(("st1", "NL", "EUR", "ActivatedSteam"), (a.steamInfoID.Value, a.steamInfoCountry.Value, a.steamInfoCurrency.Value, a.steamInfoActivation.Value));
            Assert.Equal(("g1", "bob@gmail.example", "nl", "m"), (a.googleInfoID.Value, a.googleInfoEmail.Value, a.googleInfoLocale.Value, a.googleInfoGender.Value));
            // The Xbox id is written to a variable spelled XBOXInfoID.
            Assert.Equal("x1", a.XBOXInfoID.Value);
            Assert.Null(a.facebookInfoID.Value);
            Finishes(a);
        }

        [Fact]
        public void ReportPlayerWritesTheSubmissionsLeft()
        {
            var a = ActionHost.Ready(new PVUEActionsServerReportPlayer());
            a.reporterID.Value = "PF1";
            a.reporteeID.Value = "PF2";
            a.comment.Value = "rude";
            Service.Answers<ReportPlayerServerRequest>("/Server/ReportPlayer", r =>
            {
                Assert.Equal(("PF1", "PF2", "rude"), (r.ReporterId, r.ReporteeId, r.Comment));
                return new ReportPlayerServerResult { SubmissionsRemaining = 4 };
            });
            a.OnEnter();
            // SubmissionsRemaining from the result is copied into an Fsm int.
            Assert.Equal(4, a.submissionsRemaining.Value);
            Finishes(a);
        }

        [Fact]
        public void SetPlayerSecretSendsSecretAndPlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSetPlayerSecret());
            a.playerSecret.Value = "s3cret";
            a.playfabId.Value = "PF1";
            // The secret and the player id are compared together as one tuple.
            Empty<SetPlayerSecretRequest>("/Server/SetPlayerSecret", r => Assert.Equal(("s3cret", "PF1"), (r.PlayerSecret, r.PlayFabId)));
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void UpdateAvatarURLSendsUrlAndPlayer()
        {
            var a = ActionHost.Ready(new PVUEActionsServerUpdateAvatarURL());
            a.imageUrl.Value = "https://example.com/a.png";
            a.playfabId.Value = "PF1";
            Empty<UpdateAvatarUrlRequest>("/Server/UpdateAvatarUrl", r => Assert.Equal(("https://example.com/a.png", "PF1"), (r.ImageUrl, r.PlayFabId)));
            a.OnEnter();
            Finishes(a);
        }

        // ---- tags and segments ----

        [Fact]
        public void AddPlayerTagSendsPlayerAndTag()
        {
            var a = ActionHost.Ready(new PVUEActionsServerAddPlayerTag());
            a.playfabID.Value = "PF1";
            a.tagName.Value = "vip";
            Empty<AddPlayerTagRequest>("/Server/AddPlayerTag", r => Assert.Equal(("PF1", "vip"), (r.PlayFabId, r.TagName)));
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void RemovePlayerTagSendsPlayerAndTag()
        {
            var a = ActionHost.Ready(new PVUEActionsServerRemovePlayerTag());
            a.playfabID.Value = "PF1";
            a.tagName.Value = "vip";
            Empty<RemovePlayerTagRequest>("/Server/RemovePlayerTag", r => Assert.Equal(("PF1", "vip"), (r.PlayFabId, r.TagName)));
            a.OnEnter();
            Finishes(a);
        }

        [Fact]
        public void GetPlayerTagsWritesPlayerAndTags()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerTags());
            a.playfabID.Value = "PF1";
            // The namespace value must reach the request's Namespace field.
            a.nameSpace.Value = "title.1";
            Service.Answers<GetPlayerTagsRequest>("/Server/GetPlayerTags", r =>
            {
                Assert.Equal(("PF1", "title.1"), (r.PlayFabId, r.Namespace));
                return new GetPlayerTagsResult { PlayFabId = "PF1", Tags = new List<string> { "vip", "beta" } };
            });
            a.OnEnter();
            Assert.Equal("PF1", a.thePlayfabID.Value);
            // The result's tag list comes out as the Fsm array in the same order.
            Assert.Equal(new[] { "vip", "beta" }, a.tags.Values);
            Finishes(a);
        }

        /// <summary>
        /// Shared by both segment tests, which compare the unwrapped output with this list.
        /// </summary>
        static List<GetSegmentResult> Segments()
        {
            return new List<GetSegmentResult> { new GetSegmentResult(), new GetSegmentResult() };
        }

        [Fact]
        public void GetAllSegmentsWrapsEachSegment()
        {
            var segments = Segments();
            var a = ActionHost.Ready(new PVUEActionsServerGetAllSegments());
            // This call takes no inputs, so the answer ignores the request.
            Service.Answers<GetAllSegmentsRequest>("/Server/GetAllSegments", r => new GetAllSegmentsResult { Segments = segments });
            a.OnEnter();
            Assert.Equal(segments, Unwrap<W.GetSegmentResult, GetSegmentResult>(a.segments, w => w.getSegmentResult));
            Finishes(a);
        }

        [Fact]
        public void GetPlayerSegmentsWrapsEachSegment()
        {
            var segments = Segments();
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayerSegments());
            a.playfabID.Value = "PF1";
            Service.Answers<GetPlayersSegmentsRequest>("/Server/GetPlayerSegments", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                return new GetPlayerSegmentsResult { Segments = segments };
            });
            a.OnEnter();
            Assert.Equal(segments, Unwrap<W.GetSegmentResult, GetSegmentResult>(a.segments, w => w.getSegmentResult));
            Finishes(a);
        }

        [Fact]
        public void GetPlayersInSegmentWritesCountTokenAndProfiles()
        {
            var profiles = new List<PlayerProfile> { new PlayerProfile(), new PlayerProfile() };
            var a = ActionHost.Ready(new PVUEActionsServerGetPlayersInSegment());
            a.segmentID.Value = "S1";
            a.secondsToLive.Value = 300;
            a.maxBatchSize.Value = 50;
            a.continuationToken.Value = "page-1";
            Service.Answers<GetPlayersInSegmentRequest>("/Server/GetPlayersInSegment", r =>
            {
                // The Fsm ints 300 and 50 are expected as unsigned values on the request, along
                // with the input token.
                Assert.Equal(("S1", 300u, 50u, "page-1"), (r.SegmentId, r.SecondsToLive, r.MaxBatchSize, r.ContinuationToken));
                // The answer returns a different token, page-2, so the test can tell the output
                // variable from the input one.
                return new GetPlayersInSegmentResult { ProfilesInSegment = 120, ContinuationToken = "page-2", PlayerProfiles = profiles };
            });
            a.OnEnter();
            Assert.Equal(120, a.profilesInSegment.Value);
            // The new token lands in continuationTokenResult, and continuationToken keeps the one
            // that was sent.
            Assert.Equal("page-2", a.continuationTokenResult.Value);
            Assert.Equal(profiles, Unwrap<W.PlayerProfile, PlayerProfile>(a.playerProfiles, w => w.playerProfile));
            Finishes(a);
        }

        // ---- bans ----

        static List<BanInfo> Bans()
        {
            return new List<BanInfo> { new BanInfo(), new BanInfo() };
        }

        [Fact]
        public void BanUsersSendsTheRequestsAndWrapsTheBans()
        {
            var requests = new[] { new BanRequest(), new BanRequest() };
            var bans = Bans();
            var a = ActionHost.Ready(new PVUEActionsServerBanUsers());
            // The ban requests go in as wrappers. The request must hold the same models in order.
            a.bans.Values = Wrap<W.BanRequest, BanRequest>((w, m) => w.banRequest = m, requests);
            Service.Answers<BanUsersRequest>("/Server/BanUsers", r =>
            {
                Assert.Equal(requests, r.Bans);
                return new BanUsersResult { BanData = bans };
            });
            a.OnEnter();
            Assert.Equal(bans, Unwrap<W.BanInfo, BanInfo>(a.banData, w => w.banInfo));
            Finishes(a);
        }

        [Fact]
        public void UpdateBansSendsTheRequestsAndWrapsTheBans()
        {
            var requests = new[] { new UpdateBanRequest(), new UpdateBanRequest() };
            var bans = Bans();
            var a = ActionHost.Ready(new PVUEActionsServerUpdateBans());
            // Update bans use their own wrapper type, but the output uses the same ban-info
            // wrapper as BanUsers.
            a.bans.Values = Wrap<W.UpdateBanRequest, UpdateBanRequest>((w, m) => w.updateBanRequest = m, requests);
            Service.Answers<UpdateBansRequest>("/Server/UpdateBans", r =>
            {
                Assert.Equal(requests, r.Bans);
                return new UpdateBansResult { BanData = bans };
            });
            a.OnEnter();
            Assert.Equal(bans, Unwrap<W.BanInfo, BanInfo>(a.banData, w => w.banInfo));
            Finishes(a);
        }

        [Fact]
        public void GetUserBansWrapsEachBan()
        {
            var bans = Bans();
            var a = ActionHost.Ready(new PVUEActionsServerGetUserBans());
            a.playfabID.Value = "PF1";
            Service.Answers<GetUserBansRequest>("/Server/GetUserBans", r =>
            {
                Assert.Equal("PF1", r.PlayFabId);
                return new GetUserBansResult { BanData = bans };
            });
            a.OnEnter();
            Assert.Equal(bans, Unwrap<W.BanInfo, BanInfo>(a.banData, w => w.banInfo));
            Finishes(a);
        }

        // ---- a failed call ----

        [Fact]
        public void AFailedCallWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // The failure is set up before the action exists, and no answer is installed. The name
            // of the error code is what lands in the error variable.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            var a = ActionHost.Ready(new PVUEActionsServerGetUserData());
            // The inputs are filled so the call is made as in a success. The returned records are
            // not needed.
            ReadWith(a);
            // Gives the action an event to send on failure. The test reads back the names of
            // events sent through its Fsm.
            a.errorEvent = new FsmEvent("error");
            a.OnEnter();
            Assert.Equal("InvalidParams", a.error.Value);
            // Exactly one event, the error event, is sent.
            Assert.Equal(new[] { "error" }, a.Fsm.EventsSent.ConvertAll(e => e.Name));
            // No keys are written when the call fails.
            Assert.Empty(a.Data_Keys.Values);
            // Unlike every success above, the action stays unfinished after a failure.
            Assert.False(a.Finished);
        }
    }
}
