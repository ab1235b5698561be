/*
 * Exercises PlayMaker actions that call the PlayFab server API, each test covering one action
 * except a final test that runs two actions against a failing service. A test readies a fresh
 * action through ActionHost.Ready, fills its Fsm inputs, and passes Call a handler that asserts
 * the request the action built and returns a canned result. Call hands that handler to
 * Service.Answers under the method's "/Server/" path and then runs OnEnter. Afterwards the test
 * reads the action's output variables to check how the result was copied, split into key and value
 * arrays, or wrapped. Models and Wrappers build the plain models and Unity wrapper objects, while
 * Wraps, AssertPairs, AssertInventory and AssertUnlocked hold the checks several tests share.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;
using Xunit;
using W = WeltaLin.ServerModels;

namespace Actions.Tests
{
    /// <summary>
    /// Tests keep no instance state: every action is readied fresh, and the static Pairs and
    /// Currencies dictionaries are fixtures the tests only read.
    /// </summary>
    public class ServerGameTests
    {
        /// <summary>Answers the action's one call with the test's handler, runs OnEnter and checks that it finished without an event.</summary>
        static T Call<T, TRequest>(T action, string method, Func<TRequest, object> answer) where T : FsmStateAction
        {
            // The path is "/Server/" followed by the method name exactly as the test passes it, so
            // a test passes only if the action calls that exact method; GetAllUserCharacters, for
            // example, must call GetAllUsersCharacters.
            Service.Answers("/Server/" + method, answer);
            // Finished is asserted straight after OnEnter returns, so each test depends on the
            // answer being delivered inside OnEnter rather than on a later frame or update.
            action.OnEnter();
            Assert.True(action.Finished);
            // An empty EventsSent list means the action raised no event at all during the call,
            // neither its error event nor any other.
            Assert.Empty(action.Fsm.EventsSent);
            return action;
        }

        /// <summary>
        /// The models are default-constructed and never filled in; tests only check that the action
        /// passes these same objects through to its outputs in order, not what they contain.
        /// </summary>
        static List<T> Models<T>(int count) where T : new()
        {
            var list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                list.Add(new T());
            }
            return list;
        }

        /// <summary>Checks that the array holds one wrapper of the given type for each model, in order.</summary>
        static void Wraps<TWrapper, TModel>(IEnumerable<TModel> models, object[] values, Func<TWrapper, TModel> inner)
        {
            // IsType demands that the array's runtime type is exactly TWrapper[], so an object[]
            // holding the right wrappers would fail. ConvertAll then pulls each inner model out,
            // and Equal compares the two sequences position by position, which checks count and
            // order too: models [m0, m1] pass only when values holds [w0, w1] with w0's model m0
            // and w1's model m1.
            Assert.Equal(models, Array.ConvertAll(Assert.IsType<TWrapper[]>(values), w => inner(w)));
        }

        /// <summary>
        /// Builds input wrappers for actions that unwrap their arguments; fill runs once per new
        /// instance and sets the model the action should send on.
        /// </summary>
        static TWrapper[] Wrappers<TWrapper>(int count, Action<TWrapper> fill) where TWrapper : ScriptableObject
        {
            var wrappers = new TWrapper[count];
            for (int i = 0; i < count; i++)
            {
                // Unity ScriptableObjects have to be created through CreateInstance rather than
                // with new.
                wrappers[i] = ScriptableObject.CreateInstance<TWrapper>();
                fill(wrappers[i]);
            }
            return wrappers;
        }

        /// <summary>
        /// Shared expected data for the key/value actions; it is read but never changed by any
        /// test.
        /// </summary>
        static readonly Dictionary<string, string> Pairs = new Dictionary<string, string> { { "k1", "v1" }, { "k2", "v2" } };

        /// <summary>
        /// The expected arrays assume the action enumerates its dictionary in insertion order, k1
        /// then k2, and that keys and values stay aligned, so keys[i] belongs with values[i].
        /// </summary>
        static void AssertPairs(FsmArray keys, FsmArray values)
        {
            Assert.Equal(new object[] { "k1", "k2" }, keys.Values);
            Assert.Equal(new object[] { "v1", "v2" }, values.Values);
        }

        [Fact]
        public void AddCharacterVirtualCurrencyWritesTheNewBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsServerAddCharacterVirtualCurrency());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.virtualCurrency.Value = "GO"; a.amount.Value = 5;
            Call(a, "AddCharacterVirtualCurrency", (AddCharacterVirtualCurrencyRequest r) =>
            {
                // Comparing one tuple checks all four request fields together, and on failure
                // xUnit reports both whole tuples.
                Assert.Equal(("P1", "C1", "GO", 5), (r.PlayFabId, r.CharacterId, r.VirtualCurrency, r.Amount));
                return new ModifyCharacterVirtualCurrencyResult { VirtualCurrency = "GO", Balance = 15 };
            });
            // The balance of 15 comes only from the canned result and is not 5 plus any earlier
            // figure, so the check shows the action copies the server's balance rather than
            // working one out.
            Assert.Equal(("GO", 15), (a.virtualCurrencyModified.Value, a.balance.Value));
        }

        [Fact]
        public void SubtractCharacterVirtualCurrencyWritesTheNewBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSubtractCharacterVirtualCurrency());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.virtualCurrency.Value = "GO"; a.amount.Value = 5;
            Call(a, "SubtractCharacterVirtualCurrency", (SubtractCharacterVirtualCurrencyRequest r) =>
            {
                Assert.Equal(("P1", "C1", "GO", 5), (r.PlayFabId, r.CharacterId, r.VirtualCurrency, r.Amount));
                return new ModifyCharacterVirtualCurrencyResult { VirtualCurrency = "GO", Balance = 7 };
            });
            // This action writes the returned currency code into virtualCurrencyResponse, where
            // the Add action uses virtualCurrencyModified, so each test reads its own action's
            // field.
            Assert.Equal(("GO", 7), (a.virtualCurrencyResponse.Value, a.balance.Value));
        }

        [Fact]
        public void AddUserVirtualCurrencyWritesTheChangeAndBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsServerAddUserVirtualCurrency());
            a.playfabID.Value = "P1"; a.virtualCurrency.Value = "GO"; a.amount.Value = 5;
            Call(a, "AddUserVirtualCurrency", (AddUserVirtualCurrencyRequest r) =>
            {
                Assert.Equal(("P1", "GO", 5), (r.PlayFabId, r.VirtualCurrency, r.Amount));
                return new ModifyUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GO", BalanceChange = 5, Balance = 15 };
            });
            // BalanceChange and Balance are distinct values (5 and 15 here, -5 and 3 in the next
            // test), so a swapped pair or a dropped sign would fail the comparison.
            Assert.Equal(("P1", "GO", 5, 15), (a.thePlayfabID.Value, a.virtualCurrencyModified.Value, a.balanceChange.Value, a.balance.Value));
        }

        [Fact]
        public void SubtractUserVirtualCurrencyWritesTheChangeAndBalance()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSubtractUserVirtualCurrency());
            a.playfabID.Value = "P1"; a.virtualCurrency.Value = "GO"; a.amount.Value = 5;
            Call(a, "SubtractUserVirtualCurrency", (SubtractUserVirtualCurrencyRequest r) =>
            {
                Assert.Equal(("P1", "GO", 5), (r.PlayFabId, r.VirtualCurrency, r.Amount));
                return new ModifyUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GO", BalanceChange = -5, Balance = 3 };
            });
            // The returned PlayFabId lands in playfabIDResponse here, while the Add action above
            // writes it to thePlayfabID.
            Assert.Equal(("P1", "GO", -5, 3), (a.playfabIDResponse.Value, a.virtualCurrencyModified.Value, a.balanceChange.Value, a.balance.Value));
        }

        [Fact]
        public void ConsumeItemWritesTheRemainingUses()
        {
            var a = ActionHost.Ready(new PVUEActionsServerConsumeItem());
            a.playfabID.Value = "P1"; a.itemInstanceID.Value = "I1"; a.consumeCount.Value = 2; a.characterID.Value = "C1";
            Call(a, "ConsumeItem", (ConsumeItemRequest r) =>
            {
                Assert.Equal(("P1", "I1", 2, "C1"), (r.PlayFabId, r.ItemInstanceId, r.ConsumeCount, r.CharacterId));
                return new ConsumeItemResult { ItemInstanceId = "I1", RemainingUses = 4 };
            });
            // RemainingUses 4 is copied as given and is not derived from the consume count of 2;
            // the returned ItemInstanceId goes to itemID.
            Assert.Equal(("I1", 4), (a.itemID.Value, a.remainingUses.Value));
        }

        [Fact]
        public void ModifyItemUsesWritesTheRemainingUses()
        {
            var a = ActionHost.Ready(new PVUEActionsServerModifyItemUses());
            a.playfabID.Value = "P1"; a.itemInstanceID.Value = "I1"; a.usesToAdd.Value = 3;
            Call(a, "ModifyItemUses", (ModifyItemUsesRequest r) =>
            {
                Assert.Equal(("P1", "I1", 3), (r.PlayFabId, r.ItemInstanceId, r.UsesToAdd));
                return new ModifyItemUsesResult { ItemInstanceId = "I1", RemainingUses = 8 };
            });
            // Eight remaining uses is again the server's figure, unrelated to the 3 uses added, so
            // the output comes from the result alone.
            Assert.Equal(("I1", 8), (a.itemID.Value, a.remainingUses.Value));
        }

        // Shared groups

        [Fact]
        public void AddSharedGroupMembersSendsTheIds()
        {
            var a = ActionHost.Ready(new PVUEActionsServerAddSharedGroupMembers());
            // playfabIDs is an FsmArray whose Values must reach the request's PlayFabIds list
            // unchanged and in the same order.
            a.shareGroupID.Value = "G1"; a.playfabIDs.Values = new[] { "P1", "P2" };
            Call(a, "AddSharedGroupMembers", (AddSharedGroupMembersRequest r) =>
            {
                Assert.Equal("G1", r.SharedGroupId);
                Assert.Equal(new[] { "P1", "P2" }, r.PlayFabIds);
                return new AddSharedGroupMembersResult();
            });
        }

        [Fact]
        public void RemoveSharedGroupMembersSendsTheIds()
        {
            var a = ActionHost.Ready(new PVUEActionsServerRemoveSharedGroupMembers());
            a.shareGroupID.Value = "G1"; a.playfabIDs.Values = new[] { "P1" };
            Call(a, "RemoveSharedGroupMembers", (RemoveSharedGroupMembersRequest r) =>
            {
                Assert.Equal("G1", r.SharedGroupId);
                Assert.Equal(new[] { "P1" }, r.PlayFabIds);
                return new RemoveSharedGroupMembersResult();
            });
        }

        [Fact]
        public void CreateSharedGroupWritesTheGroupId()
        {
            var a = ActionHost.Ready(new PVUEActionsServerCreateSharedGroup());
            a.shareGroupID.Value = "G1";
            Call(a, "CreateSharedGroup", (CreateSharedGroupRequest r) =>
            {
                Assert.Equal("G1", r.SharedGroupId);
                return new CreateSharedGroupResult { SharedGroupId = "G1-made" };
            });
            // The result carries a different id from the input, G1-made against G1, which shows
            // the output is taken from the result rather than echoed from shareGroupID.
            Assert.Equal("G1-made", a.shareGroupIDResponse.Value);
        }

        [Fact]
        public void DeleteSharedGroupSendsTheGroupId()
        {
            var a = ActionHost.Ready(new PVUEActionsServerDeleteSharedGroup());
            a.shareGroupID.Value = "G1";
            Call(a, "DeleteSharedGroup", (DeleteSharedGroupRequest r) =>
            {
                Assert.Equal("G1", r.SharedGroupId);
                return new DeleteSharedGroupResult();
            });
        }

        [Fact]
        public void GetSharedGroupDataSplitsAndWrapsTheRecords()
        {
            // Two separate record objects let the later check tell which key each wrapped value
            // belongs to.
            var records = Models<SharedGroupDataRecord>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetSharedGroupData());
            a.shareGroupID.Value = "G1"; a.keys.Values = new[] { "k1" }; a.getMembers.Value = true;
            Call(a, "GetSharedGroupData", (GetSharedGroupDataRequest r) =>
            {
                Assert.Equal(("G1", true), (r.SharedGroupId, r.GetMembers));
                Assert.Equal(new[] { "k1" }, r.Keys);
                var data = new Dictionary<string, SharedGroupDataRecord> { { "k1", records[0] }, { "k2", records[1] } };
                return new GetSharedGroupDataResult { Data = data, Members = new List<string> { "P1" } };
            });
            // The returned dictionary is split into parallel arrays: Data_Keys[i] names the record
            // wrapped at Data_Values[i], so k1 goes with records[0] and k2 with records[1].
            Assert.Equal(new object[] { "k1", "k2" }, a.Data_Keys.Values);
            Wraps<W.SharedGroupDataRecord, SharedGroupDataRecord>(records, a.Data_Values.Values, w => w.sharedGroupDataRecord);
            // The Members list is copied into an FsmArray, so its values come back as object[].
            Assert.Equal(new object[] { "P1" }, a.members.Values);
            // Keys left empty ask for all the data.
            a.keys.Values = new string[0];
            // The same action is entered a second time. Here the handler checks only that the
            // request's Keys is null, and it answers with an empty Data dictionary so the action
            // has no records to split.
            Call(a, "GetSharedGroupData", (GetSharedGroupDataRequest r) =>
            {
                Assert.Null(r.Keys);
                return new GetSharedGroupDataResult { Data = new Dictionary<string, SharedGroupDataRecord>() };
            });
        }

        [Fact]
        public void UpdateSharedGroupDataSendsThePairsKeysToRemoveAndPermission()
        {
            var a = ActionHost.Ready(new PVUEActionsServerUpdateSharedGroupData());
            // Data_Keys and Data_Values are paired by position into the request's Data dictionary,
            // giving k1 with v1 and k2 with v2, which is exactly Pairs.
            a.shareGroupID.Value = "G1"; a.Data_Keys.Values = new[] { "k1", "k2" }; a.Data_Values.Values = new[] { "v1", "v2" };
            // permission, like saveCharacterInventory and generatePlayStream in later tests, is a
            // plain field rather than an Fsm variable, so it is assigned directly.
            a.KeysToRemove.Values = new[] { "old" }; a.permission = UserDataPermission.Public;
            Call(a, "UpdateSharedGroupData", (UpdateSharedGroupDataRequest r) =>
            {
                Assert.Equal(("G1", UserDataPermission.Public), (r.SharedGroupId, r.Permission));
                Assert.Equal(Pairs, r.Data);
                Assert.Equal(new[] { "old" }, r.KeysToRemove);
                return new UpdateSharedGroupDataResult();
            });
        }

        // Characters

        [Fact]
        public void DeleteCharacterFromUserSendsTheCharacter()
        {
            var a = ActionHost.Ready(new PVUEActionsServerDeleteCharacterFromUser());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.saveCharacterInventory = true;
            Call(a, "DeleteCharacterFromUser", (DeleteCharacterFromUserRequest r) =>
            {
                Assert.Equal(("P1", "C1", true), (r.PlayFabId, r.CharacterId, r.SaveCharacterInventory));
                return new DeleteCharacterFromUserResult();
            });
        }

        [Fact]
        public void GrantCharacterToUserWritesTheCharacterId()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGrantCharacterToUser());
            a.playfabID.Value = "P1"; a.characterName.Value = "Hero"; a.characterType.Value = "Knight";
            Call(a, "GrantCharacterToUser", (GrantCharacterToUserRequest r) =>
            {
                Assert.Equal(("P1", "Hero", "Knight"), (r.PlayFabId, r.CharacterName, r.CharacterType));
                return new GrantCharacterToUserResult { CharacterId = "C9" };
            });
            // Here characterID is written by the action from the result's CharacterId, so after
            // the call it holds C9.
            Assert.Equal("C9", a.characterID.Value);
        }

        [Fact]
        public void GetAllUserCharactersWrapsEachCharacter()
        {
            var characters = Models<CharacterResult>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetAllUserCharacters());
            a.playfabID.Value = "P1";
            // The API method is GetAllUsersCharacters, which differs from the action's name; the
            // path must match the method name.
            Call(a, "GetAllUsersCharacters", (ListUsersCharactersRequest r) =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new ListUsersCharactersResult { Characters = characters };
            });
            Wraps<W.CharacterResult, CharacterResult>(characters, a.characters.Values, w => w.characterResult);
        }

        [Fact]
        public void GetLeaderboardAroundCharacterWrapsEachEntry()
        {
            var entries = Models<CharacterLeaderboardEntry>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetLeaderboardAroundCharacter());
            a.statisticName.Value = "score"; a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.characterType.Value = "Knight";
            Call(a, "GetLeaderboardAroundCharacter", (GetLeaderboardAroundCharacterRequest r) =>
            {
                // The test never sets a result count, so the 10 expected here is the count the
                // action sends when left to itself.
                Assert.Equal(("score", "P1", "C1", "Knight", 10), (r.StatisticName, r.PlayFabId, r.CharacterId, r.CharacterType, r.MaxResultsCount));
                return new GetLeaderboardAroundCharacterResult { Leaderboard = entries };
            });
            Wraps<W.CharacterLeaderboardEntry, CharacterLeaderboardEntry>(entries, a.leaderBoard.Values, w => w.characterLeaderboardEntry);
        }

        [Fact]
        public void GetLeaderboardForUserCharactersWrapsEachEntry()
        {
            var entries = Models<CharacterLeaderboardEntry>(1);
            var a = ActionHost.Ready(new PVUEActionsServerGetLeaderboardForUserCharacters());
            a.statisticName.Value = "score"; a.playfabID.Value = "P1"; a.maxResultsCount.Value = 20;
            Call(a, "GetLeaderboardForUserCharacters", (GetLeaderboardForUsersCharactersRequest r) =>
            {
                Assert.Equal(("score", "P1", 20), (r.StatisticName, r.PlayFabId, r.MaxResultsCount));
                return new GetLeaderboardForUsersCharactersResult { Leaderboard = entries };
            });
            Wraps<W.CharacterLeaderboardEntry, CharacterLeaderboardEntry>(entries, a.leaderBoard.Values, w => w.characterLeaderboardEntry);
        }

        [Fact]
        public void WriteCharacterEventUnwrapsTheJsonBodyValues()
        {
            // Each wrapper gets its own JsonObject with the same content, so only the Assert.Same
            // checks below can tell which body went under which key.
            var bodies = Wrappers<WeltaLin.JsonObject>(2, w => w.jsonObject = new PlayFab.Json.JsonObject { { "hp", 5 } });
            var a = ActionHost.Ready(new PVUEActionsServerWriteCharacterEvent());
            // timeStamp is a string input that the action must parse into the request's Timestamp.
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.eventName.Value = "level_up"; a.timeStamp.Value = "2026-01-02 03:04:05";
            a.Body_Keys.Values = new[] { "before", "after" }; a.Body_Values.Values = new UnityEngine.Object[] { bodies[0], bodies[1] };
            Call(a, "WriteCharacterEvent", (WriteServerCharacterEventRequest r) =>
            {
                Assert.Equal(("P1", "C1", "level_up"), (r.PlayFabId, r.CharacterId, r.EventName));
                // DateTime equality compares ticks only, so this passes whatever Kind the parsed
                // value has, as long as the clock reading is unchanged.
                Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), r.Timestamp);
                Assert.Equal(new[] { "before", "after" }, r.Body.Keys);
                // Assert.Same proves the action sends the wrapped JsonObject itself under each
                // key, in the order Body_Keys gives, rather than a copy.
                Assert.Same(bodies[0].jsonObject, r.Body["before"]);
                Assert.Same(bodies[1].jsonObject, r.Body["after"]);
                return new WriteEventResponse { EventId = "E1" };
            });
            Assert.Equal("E1", a.eventID.Value);
        }

        // Inventory: items wrapped, currency dictionaries split into key and value arrays

        static readonly Dictionary<string, int> Currencies = new Dictionary<string, int> { { "GO", 10 }, { "SI", 3 } };

        /// <summary>
        /// Shared by the user and character inventory tests, whose results have the same inventory,
        /// currency and recharge shape.
        /// </summary>
        static void AssertInventory(List<ItemInstance> items, VirtualCurrencyRechargeTime recharge,
            FsmArray inventory, FsmArray keys, FsmArray values, FsmArray rechargeKeys, FsmArray rechargeValues)
        {
            Wraps<W.ItemInstance, ItemInstance>(items, inventory.Values, w => w.itemInstance);
            Assert.Equal(new object[] { "GO", "SI" }, keys.Values);
            // The expected values are boxed int, and object.Equals of a boxed int with another
            // numeric type is false, so the action must store the amounts as int.
            Assert.Equal(new object[] { 10, 3 }, values.Values);
            Assert.Equal(new object[] { "EN" }, rechargeKeys.Values);
            // The single recharge entry must come out as one wrapper holding that same recharge
            // object, keyed EN.
            Wraps<W.VirtualCurrencyRechargeTime, VirtualCurrencyRechargeTime>(new[] { recharge }, rechargeValues.Values, w => w.virtualCurrencyRechargeTime);
        }

        [Fact]
        public void GetUserInventoryWrapsItemsAndSplitsCurrencies()
        {
            var items = Models<ItemInstance>(2);
            var recharge = new VirtualCurrencyRechargeTime();
            var a = ActionHost.Ready(new PVUEActionsServerGetUserInventory());
            a.playfabID.Value = "P1";
            Call(a, "GetUserInventory", (GetUserInventoryRequest r) =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new GetUserInventoryResult
                {
                    PlayFabId = "P1", Inventory = items, VirtualCurrency = Currencies,
                    VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { { "EN", recharge } }
                };
            });
            Assert.Equal("P1", a.playfabIDResponse.Value);
            AssertInventory(items, recharge, a.inventory, a.VirtualCurrency_Keys, a.VirtualCurrency_Values, a.VirtualCurrencyRecharge_Keys, a.VirtualCurrencyRecharge_Values);
        }

        [Fact]
        public void GetCharacterInventoryWrapsItemsAndSplitsCurrencies()
        {
            var items = Models<ItemInstance>(1);
            var recharge = new VirtualCurrencyRechargeTime();
            var a = ActionHost.Ready(new PVUEActionsServerGetCharacterInventory());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.catalogVersion.Value = "v1";
            Call(a, "GetCharacterInventory", (GetCharacterInventoryRequest r) =>
            {
                Assert.Equal(("P1", "C1", "v1"), (r.PlayFabId, r.CharacterId, r.CatalogVersion));
                return new GetCharacterInventoryResult
                {
                    PlayFabId = "P1", CharacterId = "C1", Inventory = items, VirtualCurrency = Currencies,
                    VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { { "EN", recharge } }
                };
            });
            Assert.Equal(("P1", "C1"), (a.playfabIDResponse.Value, a.characterIDResponse.Value));
            AssertInventory(items, recharge, a.inventory, a.VirtualCurrency_Keys, a.VirtualCurrency_Values, a.VirtualCurrencyRecharge_Keys, a.VirtualCurrencyRecharge_Values);
        }

        /// <summary>
        /// Shared canned result for both unlock actions. Its currency amounts are uint, unlike the
        /// int amounts in Currencies.
        /// </summary>
        static UnlockContainerItemResult Unlocked(List<ItemInstance> items)
        {
            return new UnlockContainerItemResult
            {
                UnlockedItemInstanceId = "I2", UnlockedWithItemInstanceId = "K1", GrantedItems = items,
                VirtualCurrency = new Dictionary<string, uint> { { "GO", 10 }, { "SI", 3 } }
            };
        }

        static void AssertUnlocked(List<ItemInstance> items, FsmString unlocked, FsmString unlockedWith, FsmArray granted, FsmArray keys, FsmArray values)
        {
            Assert.Equal(("I2", "K1"), (unlocked.Value, unlockedWith.Value));
            Wraps<W.ItemInstance, ItemInstance>(items, granted.Values, w => w.itemInstance);
            Assert.Equal(new object[] { "GO", "SI" }, keys.Values);
            // Because the result holds uint amounts and these expected values are boxed int, this
            // check passes only if the action converts each amount to int when filling its value
            // array.
            Assert.Equal(new object[] { 10, 3 }, values.Values);
        }

        [Fact]
        public void UnlockContainerInstanceWrapsItemsAndSplitsCurrencies()
        {
            var items = Models<ItemInstance>(2);
            var a = ActionHost.Ready(new PVUEActionsServerUnlockContainerInstance());
            a.playfabID.Value = "P1"; a.containerItemInstanceID.Value = "I1"; a.characterID.Value = "C1"; a.keyItemInstanceID.Value = "K1"; a.catalogVersion.Value = "v1";
            Call(a, "UnlockContainerInstance", (UnlockContainerInstanceRequest r) =>
            {
                Assert.Equal(("P1", "I1", "C1", "K1", "v1"), (r.PlayFabId, r.ContainerItemInstanceId, r.CharacterId, r.KeyItemInstanceId, r.CatalogVersion));
                return Unlocked(items);
            });
            AssertUnlocked(items, a.unlockedItemInstanceID, a.unlockedWithItemInstanceID, a.grantedItems, a.VirtualCurrency_Keys, a.VirtualCurrency_Values);
        }

        [Fact]
        public void UnlockContainerItemWrapsItemsAndSplitsCurrencies()
        {
            var items = Models<ItemInstance>(1);
            var a = ActionHost.Ready(new PVUEActionsServerUnlockContainerItem());
            a.playfabID.Value = "P1"; a.containerItemID.Value = "chest"; a.characterID.Value = "C1"; a.catalogVersion.Value = "v1";
            Call(a, "UnlockContainerItem", (UnlockContainerItemRequest r) =>
            {
                Assert.Equal(("P1", "chest", "C1", "v1"), (r.PlayFabId, r.ContainerItemId, r.CharacterId, r.CatalogVersion));
                return Unlocked(items);
            });
            AssertUnlocked(items, a.unlockedItemInstanceID, a.unlockedWithItemInstanceID, a.grantedItems, a.VirtualCurrency_Keys, a.VirtualCurrency_Values);
        }

        [Fact]
        public void RedeemCouponWrapsTheGrantedItems()
        {
            var items = Models<ItemInstance>(2);
            var a = ActionHost.Ready(new PVUEActionsServerRedeemCoupon());
            a.couponCode.Value = "FREE"; a.playfabID.Value = "P1"; a.catalogVersion.Value = "v1";
            Call(a, "RedeemCoupon", (RedeemCouponRequest r) =>
            {
                Assert.Equal(("FREE", "P1", "v1"), (r.CouponCode, r.PlayFabId, r.CatalogVersion));
                return new RedeemCouponResult { GrantedItems = items };
            });
            // Granted items from the coupon must be wrapped one per item, in the order the result
            // lists them.
            Wraps<W.ItemInstance, ItemInstance>(items, a.grantedItems.Values, w => w.itemInstance);
        }

        [Fact]
        public void GrantItemsToCharacterWrapsTheGrants()
        {
            var grants = Models<GrantedItemInstance>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGrantItemsToCharacter());
            // For this action itemIDs is an FsmArray set through Values, whereas the user variant
            // below takes an FsmString array.
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.itemIDs.Values = new[] { "sword", "shield" }; a.catalogVersion.Value = "v1"; a.annotation.Value = "gift";
            Call(a, "GrantItemsToCharacter", (GrantItemsToCharacterRequest r) =>
            {
                Assert.Equal(("P1", "C1", "v1", "gift"), (r.PlayFabId, r.CharacterId, r.CatalogVersion, r.Annotation));
                Assert.Equal(new[] { "sword", "shield" }, r.ItemIds);
                return new GrantItemsToCharacterResult { ItemGrantResults = grants };
            });
            Wraps<W.GrantedItemInstance, GrantedItemInstance>(grants, a.itemGrantResults.Values, w => w.grantedItemInstance);
        }

        [Fact]
        public void GrantItemsToUserWrapsTheGrants()
        {
            var grants = Models<GrantedItemInstance>(1);
            var a = ActionHost.Ready(new PVUEActionsServerGrantItemsToUser());
            // itemIDs here is an FsmString[], filled from a string array literal through
            // PlayMaker's implicit conversion from string to FsmString.
            a.playfabID.Value = "P1"; a.itemIDs = new FsmString[] { "sword" }; a.catalogVersion.Value = "v1"; a.annotation.Value = "gift";
            Call(a, "GrantItemsToUser", (GrantItemsToUserRequest r) =>
            {
                Assert.Equal(("P1", "v1", "gift"), (r.PlayFabId, r.CatalogVersion, r.Annotation));
                Assert.Equal(new[] { "sword" }, r.ItemIds);
                return new GrantItemsToUserResult { ItemGrantResults = grants };
            });
            Wraps<W.GrantedItemInstance, GrantedItemInstance>(grants, a.itemGrantResults.Values, w => w.grantedItemInstance);
        }

        [Fact]
        public void GrantItemsToUsersUnwrapsTheGrantsAndWrapsTheResults()
        {
            var grants = Wrappers<W.ItemGrant>(2, w => w.itemGrant = new ItemGrant());
            var results = Models<GrantedItemInstance>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGrantItemsToUsers());
            a.itemGrants.Values = grants; a.catalogVersion.Value = "v1";
            Call(a, "GrantItemsToUsers", (GrantItemsToUsersRequest r) =>
            {
                Assert.Equal("v1", r.CatalogVersion);
                // The request must carry the inner ItemGrant of each input wrapper, in the order
                // the wrappers were given.
                Assert.Equal(new[] { grants[0].itemGrant, grants[1].itemGrant }, r.ItemGrants);
                return new GrantItemsToUsersResult { ItemGrantResults = results };
            });
            Wraps<W.GrantedItemInstance, GrantedItemInstance>(results, a.itemGrantResults.Values, w => w.grantedItemInstance);
        }

        [Fact]
        public void MoveItemToCharacterFromCharacterSendsBothCharacters()
        {
            var a = ActionHost.Ready(new PVUEActionsServerMoveItemToCharacterFromCharacter());
            a.playfabID.Value = "P1"; a.givingCharacterID.Value = "C1"; a.receivingCharacterID.Value = "C2"; a.itemInstanceID.Value = "I1";
            Call(a, "MoveItemToCharacterFromCharacter", (MoveItemToCharacterFromCharacterRequest r) =>
            {
                Assert.Equal(("P1", "C1", "C2", "I1"), (r.PlayFabId, r.GivingCharacterId, r.ReceivingCharacterId, r.ItemInstanceId));
                return new MoveItemToCharacterFromCharacterResult();
            });
        }

        [Fact]
        public void MoveItemToCharacterFromUserSendsTheItem()
        {
            var a = ActionHost.Ready(new PVUEActionsServerMoveItemToCharacterFromUser());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.itemInstanceID.Value = "I1";
            Call(a, "MoveItemToCharacterFromUser", (MoveItemToCharacterFromUserRequest r) =>
            {
                Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
                return new MoveItemToCharacterFromUserResult();
            });
        }

        [Fact]
        public void MoveItemToUserFromCharacterSendsTheItem()
        {
            var a = ActionHost.Ready(new PVUEActionsServerMoveItemToUserFromCharacter());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.itemInstanceID.Value = "I1";
            Call(a, "MoveItemToUserFromCharacter", (MoveItemToUserFromCharacterRequest r) =>
            {
                Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
                return new MoveItemToUserFromCharacterResult();
            });
        }

        [Fact]
        public void RevokeInventoryItemSendsTheItem()
        {
            var a = ActionHost.Ready(new PVUEActionsServerRevokeInventoryItem());
            a.playfabID.Value = "P1"; a.characterID.Value = "C1"; a.itemInstanceID.Value = "I1";
            Call(a, "RevokeInventoryItem", (RevokeInventoryItemRequest r) =>
            {
                Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
                return new RevokeInventoryItemResult();
            });
        }

        [Fact]
        public void RevokeInventoryItemsUnwrapsTheItems()
        {
            var items = Wrappers<W.RevokeInventoryItem>(2, w => w.revokeInventoryItem = new RevokeInventoryItem());
            var a = ActionHost.Ready(new PVUEActionsServerRevokeInventoryItems());
            a.items.Values = items;
            Call(a, "RevokeInventoryItems", (RevokeInventoryItemsRequest r) =>
            {
                // As with the grants, each wrapper is unwrapped to its inner RevokeInventoryItem
                // and passed on in order.
                Assert.Equal(new[] { items[0].revokeInventoryItem, items[1].revokeInventoryItem }, r.Items);
                return new RevokeInventoryItemsResult();
            });
        }

        [Fact]
        public void UpdateUserInventoryItemCustomDataSendsThePairsAndKeysToRemove()
        {
            var a = ActionHost.Ready(new PVUEActionsServerUpdateUserInventoryItemCustomData());
            a.playfabID.Value = "P1"; a.itemInstanceID.Value = "I1"; a.characterID.Value = "C1";
            // Data_Keys and Data_Values are paired by position into the request's Data, and
            // KeysToRemove is sent as its own list.
            a.Data_Keys.Values = new[] { "k1", "k2" }; a.Data_Values.Values = new[] { "v1", "v2" }; a.KeysToRemove.Values = new[] { "old" };
            Call(a, "UpdateUserInventoryItemCustomData", (UpdateUserInventoryItemDataRequest r) =>
            {
                Assert.Equal(("P1", "I1", "C1"), (r.PlayFabId, r.ItemInstanceId, r.CharacterId));
                Assert.Equal(Pairs, r.Data);
                Assert.Equal(new[] { "old" }, r.KeysToRemove);
                return new UpdateUserInventoryItemCustomDataResult();
            });
        }

        // Catalog and random result tables

        [Fact]
        public void GetCatalogItemsWrapsEachItem()
        {
            var items = Models<CatalogItem>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetCatalogItems());
            a.catalogVersion.Value = "v1";
            Call(a, "GetCatalogItems", (GetCatalogItemsRequest r) =>
            {
                Assert.Equal("v1", r.CatalogVersion);
                return new GetCatalogItemsResult { Catalog = items };
            });
            Wraps<W.CatalogItem, CatalogItem>(items, a.catalog.Values, w => w.catalogItem);
        }

        [Fact]
        public void EvaluateRandomResultTableWritesTheItemId()
        {
            var a = ActionHost.Ready(new PVUEActionsServerEvaluateRandomResultTable());
            a.tableID.Value = "T1"; a.catalogVersion.Value = "v1";
            Call(a, "EvaluateRandomResultTable", (EvaluateRandomResultTableRequest r) =>
            {
                Assert.Equal(("T1", "v1"), (r.TableId, r.CatalogVersion));
                return new EvaluateRandomResultTableResult { ResultItemId = "gem" };
            });
            Assert.Equal("gem", a.resultItemID.Value);
        }

        [Fact]
        public void GetRandomResultTablesSplitsAndWrapsTheTables()
        {
            var tables = Models<RandomResultTableListing>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetRandomResultTables());
            // tableIDs is an FsmString[], filled through PlayMaker's implicit conversion from
            // string to FsmString.
            a.catalogVersion.Value = "v1"; a.tableIDs = new FsmString[] { "T1", "T2" };
            Call(a, "GetRandomResultTables", (GetRandomResultTablesRequest r) =>
            {
                Assert.Equal("v1", r.CatalogVersion);
                Assert.Equal(new[] { "T1", "T2" }, r.TableIDs);
                return new GetRandomResultTablesResult { Tables = new Dictionary<string, RandomResultTableListing> { { "T1", tables[0] }, { "T2", tables[1] } } };
            });
            // Table listings are split like the shared group records: Tables_Keys[i] names the
            // listing wrapped at Tables_Values[i].
            Assert.Equal(new object[] { "T1", "T2" }, a.Tables_Keys.Values);
            Wraps<W.RandomResultTableListing, RandomResultTableListing>(tables, a.Tables_Values.Values, w => w.randomResultTableListing);
        }

        // Title data, publisher data, news, time and content

        [Fact]
        public void GetTitleDataSplitsTheData()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetTitleData());
            a.Keys.Values = new[] { "k1" };
            Call(a, "GetTitleData", (GetTitleDataRequest r) =>
            {
                Assert.Equal(new[] { "k1" }, r.Keys);
                return new GetTitleDataResult { Data = Pairs };
            });
            AssertPairs(a.Data_Keys, a.Data_Values);
        }

        [Fact]
        public void GetTitleInternalDataSplitsTheData()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetTitleInternalData());
            a.Keys.Values = new[] { "k1" };
            // GetTitleInternalData uses the same request and result types as GetTitleData, so only
            // the method path in Call separates the two calls.
            Call(a, "GetTitleInternalData", (GetTitleDataRequest r) =>
            {
                Assert.Equal(new[] { "k1" }, r.Keys);
                return new GetTitleDataResult { Data = Pairs };
            });
            AssertPairs(a.Data_Keys, a.Data_Values);
        }

        [Fact]
        public void GetPublisherDataSplitsTheData()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetPublisherData());
            a.Keys.Values = new[] { "k1" };
            Call(a, "GetPublisherData", (GetPublisherDataRequest r) =>
            {
                Assert.Equal(new[] { "k1" }, r.Keys);
                return new GetPublisherDataResult { Data = Pairs };
            });
            AssertPairs(a.Data_Keys, a.Data_Values);
        }

        [Fact]
        public void SetTitleDataSendsTheKeyAndValue()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSetTitleData());
            a.key.Value = "motd"; a.value.Value = "hi";
            Call(a, "SetTitleData", (SetTitleDataRequest r) =>
            {
                Assert.Equal(("motd", "hi"), (r.Key, r.Value));
                return new SetTitleDataResult();
            });
        }

        [Fact]
        public void SetTitleInternalDataSendsTheKeyAndValue()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSetTitleInternalData());
            a.key.Value = "seed"; a.value.Value = "42";
            // Like the internal title data read, this reuses SetTitleDataRequest, so the
            // "SetTitleInternalData" path is the only thing that distinguishes it from
            // SetTitleData.
            Call(a, "SetTitleInternalData", (SetTitleDataRequest r) =>
            {
                Assert.Equal(("seed", "42"), (r.Key, r.Value));
                return new SetTitleDataResult();
            });
        }

        [Fact]
        public void SetPublisherDataSendsTheKeyAndValue()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSetPublisherData());
            a.key.Value = "studio"; a.value.Value = "W";
            Call(a, "SetPublisherData", (SetPublisherDataRequest r) =>
            {
                Assert.Equal(("studio", "W"), (r.Key, r.Value));
                return new SetPublisherDataResult();
            });
        }

        [Fact]
        public void GetTitleNewsWrapsEachItem()
        {
            var news = Models<TitleNewsItem>(2);
            var a = ActionHost.Ready(new PVUEActionsServerGetTitleNews());
            a.count.Value = 2;
            Call(a, "GetTitleNews", (GetTitleNewsRequest r) =>
            {
                // The action's count input must reach the request unchanged; the two models
                // returned are then wrapped in order.
                Assert.Equal(2, r.Count);
                return new GetTitleNewsResult { News = news };
            });
            Wraps<W.TitleNewsItem, TitleNewsItem>(news, a.titleNews.Values, w => w.titleNewsItem);
        }

        [Fact]
        public void GetTimeWritesTheServerTime()
        {
            var time = new DateTime(2026, 1, 2, 3, 4, 5);
            var a = ActionHost.Ready(new PVUEActionsServerGetTime());
            Call(a, "GetTime", (GetTimeRequest r) => new GetTimeResult { Time = time });
            // The expected text uses DateTime.ToString in the current culture, so the action's
            // output must use the same default formatting as this line, not a fixed format.
            Assert.Equal(time.ToString(), a.time.Value);
        }

        [Fact]
        public void GetContentDownloadURLWritesTheUrl()
        {
            var a = ActionHost.Ready(new PVUEActionsServerGetContentDownloadURL());
            a.key.Value = "maps/1.bin"; a.httpMethod.Value = "GET";
            Call(a, "GetContentDownloadUrl", (GetContentDownloadUrlRequest r) =>
            {
                // The test sets nothing about the delivery route, so the ThruCDN value of true is
                // what the action sends unprompted.
                Assert.Equal(("maps/1.bin", "GET", true), (r.Key, r.HttpMethod, r.ThruCDN));
                return new GetContentDownloadUrlResult { URL = "https://cdn/maps/1.bin" };
            });
            Assert.Equal("https://cdn/maps/1.bin", a.url.Value);
        }

        // Bans, email, push, events and cloud script

        [Fact]
        public void RevokeAllBansForUserWrapsTheBans()
        {
            var bans = Models<BanInfo>(2);
            var a = ActionHost.Ready(new PVUEActionsServerRevokeAllBansForUser());
            a.playfabID.Value = "P1";
            Call(a, "RevokeAllBansForUser", (RevokeAllBansForUserRequest r) =>
            {
                Assert.Equal("P1", r.PlayFabId);
                return new RevokeAllBansForUserResult { BanData = bans };
            });
            Wraps<W.BanInfo, BanInfo>(bans, a.banData.Values, w => w.banInfo);
        }

        [Fact]
        public void RevokeBansWrapsTheBans()
        {
            var bans = Models<BanInfo>(1);
            var a = ActionHost.Ready(new PVUEActionsServerRevokeBans());
            // banIDs is an FsmString[] built from string literals through implicit conversion.
            a.banIDs = new FsmString[] { "B1", "B2" };
            Call(a, "RevokeBans", (RevokeBansRequest r) =>
            {
                Assert.Equal(new[] { "B1", "B2" }, r.BanIds);
                return new RevokeBansResult { BanData = bans };
            });
            Wraps<W.BanInfo, BanInfo>(bans, a.banData.Values, w => w.banInfo);
        }

        [Fact]
        public void SendCustomAccountRecoveryEmailSendsTheAddressAndTemplate()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSendCustomAccountRecoveryEmail());
            a.email.Value = "a@b.c"; a.emailTemplateId.Value = "T1"; a.username.Value = "ann";
            Call(a, "SendCustomAccountRecoveryEmail", (SendCustomAccountRecoveryEmailRequest r) =>
            {
                Assert.Equal(("a@b.c", "T1", "ann"), (r.Email, r.EmailTemplateId, r.Username));
                return new SendCustomAccountRecoveryEmailResult();
            });
        }

        [Fact]
        public void SendEmailFromTemplateSendsThePlayerAndTemplate()
        {
            var a = ActionHost.Ready(new PVUEActionsServerSendEmailFromTemplate());
            a.emailTemplateId.Value = "T1"; a.playfabId.Value = "P1";
            Call(a, "SendEmailFromTemplate", (SendEmailFromTemplateRequest r) =>
            {
                Assert.Equal(("T1", "P1"), (r.EmailTemplateId, r.PlayFabId));
                return new SendEmailFromTemplateResult();
            });
        }

        [Fact]
        public void SendPushNotificationUnwrapsThePackageAndPlatforms()
        {
            var messages = Wrappers<W.AdvancedPushPlatformMsg>(1, w => w.advancedPushPlatformMsg = new AdvancedPushPlatformMsg());
            var package = Wrappers<W.PushNotificationPackage>(1, w => w.pushNotificationPackage = new PushNotificationPackage())[0];
            // The platform wrapper holds an enum value, and the action must unwrap it into the
            // request's TargetPlatforms list.
            var platforms = Wrappers<W.PushNotificationPlatform>(1, w => w.pushNotificationPlatform = PushNotificationPlatform.GoogleCloudMessaging);
            var a = ActionHost.Ready(new PVUEActionsServerSendPushNotification());
            // The package is a single wrapper held in an FsmObject, while the delivery messages
            // and platforms are FsmArrays of wrappers.
            a.advancedPlatformDelivery.Values = messages; a.package.Value = package; a.targetPlatforms.Values = platforms;
            a.recepient.Value = "P1"; a.message.Value = "hello"; a.subject.Value = "news";
            Call(a, "SendPushNotification", (SendPushNotificationRequest r) =>
            {
                Assert.Equal(("P1", "hello", "news"), (r.Recipient, r.Message, r.Subject));
                // Assert.Same checks that the wrapped package object itself becomes the request's
                // Package.
                Assert.Same(package.pushNotificationPackage, r.Package);
                Assert.Equal(new[] { messages[0].advancedPushPlatformMsg }, r.AdvancedPlatformDelivery);
                Assert.Equal(new[] { PushNotificationPlatform.GoogleCloudMessaging }, r.TargetPlatforms);
                return new SendPushNotificationResult();
            });
        }

        [Fact]
        public void WriteTitleEventSendsTheBody()
        {
            var a = ActionHost.Ready(new PVUEActionsServerWriteTitleEvent());
            a.eventName.Value = "season_start"; a.timeStamp.Value = "2026-01-02 03:04:05";
            // Body_Values holds plain objects rather than wrappers, and they are paired by
            // position with Body_Keys into the request's Body dictionary.
            a.Body_Keys.Values = new[] { "season" }; a.Body_Values.Values = new object[] { "winter" };
            Call(a, "WriteTitleEvent", (WriteTitleEventRequest r) =>
            {
                Assert.Equal(("season_start", new DateTime(2026, 1, 2, 3, 4, 5)), (r.EventName, r.Timestamp));
                Assert.Equal(new Dictionary<string, object> { { "season", "winter" } }, r.Body);
                return new WriteEventResponse { EventId = "E2" };
            });
            Assert.Equal("E2", a.eventID.Value);
        }

        [Fact]
        public void ExecuteCloudScriptWritesTheResultAndLogs()
        {
            var parameter = ScriptableObject.CreateInstance<WeltaLin.JsonObject>();
            var a = ActionHost.Ready(new PVUEActionsServerExecuteCloudScript());
            // specificRevision holds 4 while revisionSelection is Live, which sets up the check
            // that the action ignores that input for this selection.
            a.playfabID.Value = "P1"; a.functionName.Value = "grant"; a.functionParameter.Value = parameter; a.revisionSelection = CloudScriptRevisionOption.Live;
            a.specificRevision.Value = 4; a.generatePlayStream = true;
            Call(a, "ExecuteCloudScript", (ExecuteCloudScriptServerRequest r) =>
            {
                // With Live selected, the request's SpecificRevision is 0 even though the input
                // held 4.
                Assert.Equal(("P1", "grant", CloudScriptRevisionOption.Live, 0, true), (r.PlayFabId, r.FunctionName, r.RevisionSelection, r.SpecificRevision, r.GeneratePlayStreamEvent));
                // The wrapper object itself is expected as FunctionParameter, not its inner
                // JsonObject.
                Assert.Same(parameter, r.FunctionParameter);
                return new ExecuteCloudScriptResult
                {
                    FunctionName = "grant", Revision = 3, FunctionResult = new Dictionary<string, int> { { "gold", 5 } },
                    Logs = new List<LogStatement> { new LogStatement { Level = "Info", Message = "ok", Data = 7 } },
                    ExecutionTimeSeconds = 0.5, MemoryConsumedBytes = 2048, APIRequestsIssued = 1, HttpRequestsIssued = 2,
                    Error = new ScriptExecutionError { StackTrace = "at grant" }
                };
            });
            // FunctionResult is serialized to JSON text, so a dictionary holding gold 5 becomes
            // {"gold":5}. After the call, specificRevision also reads 0, so the action writes back
            // to that input variable.
            Assert.Equal(("grant", 3, "{\"gold\":5}", 0), (a.functionNameResponse.Value, a.revision.Value, a.functionResult.Value, a.specificRevision.Value));
            // The one log statement is split into three parallel arrays, so logsLevels[i],
            // logsMessages[i] and logsData[i] all describe the same entry.
            Assert.Equal(new object[] { "Info" }, a.logsLevels.Values);
            Assert.Equal(new object[] { "ok" }, a.logsMessages.Values);
            Assert.Equal(new object[] { 7 }, a.logsData.Values);
            // ExecutionTimeSeconds is a double converted to float; 0.5 is exact in both types, so
            // the equality holds. The stack trace is taken from the result's Error.
            Assert.Equal((0.5f, 2048, 1, 2, "at grant"), (a.executionTimeSecs.Value, a.memoryConsumedBytes.Value, a.apiRequestsIssued.Value, a.httpRequestsIssued.Value, a.errorStackTrace.Value));
        }

        // A failed call: GetTime and GetTitleNews once finished right after sending the request.

        [Fact]
        public void AFailedCallWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // Service.Fails is called before either action is entered, and no handler is
            // registered through Service.Answers in this test.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            var time = ActionHost.Ready(new PVUEActionsServerGetTime());
            // An error event is assigned so its name can be found in EventsSent afterwards.
            time.errorEvent = new FsmEvent("error");
            time.OnEnter();
            var news = ActionHost.Ready(new PVUEActionsServerGetTitleNews());
            news.errorEvent = new FsmEvent("error");
            news.OnEnter();
            // The error output holds the name of the failure code, so InvalidParams appears as
            // that text for both actions.
            Assert.Equal(("InvalidParams", "InvalidParams"), (time.error.Value, news.error.Value));
            Assert.Equal(new[] { "error" }, time.Fsm.EventsSent.ConvertAll(e => e.Name));
            Assert.Equal(new[] { "error" }, news.Fsm.EventsSent.ConvertAll(e => e.Name));
            // On failure neither action calls Finish, the opposite of the success path that Call
            // asserts.
            Assert.False(time.Finished || news.Finished);
        }
    }
}
