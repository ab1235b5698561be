/*
 * Tests PlayMaker actions that copy fields from wrapped PlayFab client models into FSM output
 * variables, and others that build such models from FSM inputs. Each test readies an action with
 * ActionHost.Ready, puts a wrapper (a ScriptableObject holding one PlayFab model in a public
 * field) into its input, runs it with Runs, and then checks the outputs. Actions that pick from an
 * array all go through RunAtOne, which puts the chosen wrapper at index 1. Builders such as Cart
 * or Friend are paired with dynamic Assert helpers, so one check serves both the direct action and
 * its FromIndex twin. The failed-login test redirects Console.Out and puts it back in a finally
 * block, because the writer is shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
    /// The only shared state is the read-only Day field. xUnit builds a fresh instance for each
    /// test, so no test can see outputs left by another.
    /// </summary>
    public class ClientPropertiesTests
    {
        /// <summary>
        /// Timestamp fields are set to this fixed moment plus different offsets, such as hours or
        /// days. The expected strings are built from the same values with ToString, so an output
        /// that gets the wrong timestamp fails.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 4, 5, 6, 7);

        // The wrapper sits at index 1; the one at index 0 wraps nothing, so reading it throws.
        static T[] AtOne<T>(T picked) where T : ScriptableObject
        {
            // The returned T[] is stored in FsmArray.Values, which is typed object[]. Array
            // covariance allows that, so the array keeps its element type T.
            return new[] { ScriptableObject.CreateInstance<T>(), picked };
        }

        /// <summary>
        /// Both the action type T and the wrapper type TW are generic. TW lets AtOne build an array
        /// of the concrete wrapper type, and returning T lets a caller pass the run action straight
        /// to an Assert helper.
        /// </summary>
        static T RunAtOne<T, TW>(T action, FsmArray array, FsmInt index, TW picked) where T : FsmStateAction where TW : ScriptableObject
        {
            array.Values = AtOne(picked);
            // This must match the position AtOne gives the picked wrapper. An index of 0 would
            // read the placeholder, whose model field is empty.
            index.Value = 1;
            return Runs(action);
        }

        static string[] Texts(params FsmString[] variables)
        {
            // Reads each FsmString's Value in argument order. Many outputs can then be compared in
            // one Assert.Equal, and a failure shows the whole row at once.
            return Array.ConvertAll(variables, v => v.Value);
        }

        static List<string> L(params string[] items)
        {
            // Gives list-typed model properties a short way to take literal strings.
            return new List<string>(items);
        }

        static Dictionary<string, uint> Amounts(string currency, uint amount)
        {
            // A single entry means the action's Keys and Values output arrays have one element
            // each. Checking index 0 therefore needs no assumption about dictionary order.
            return new Dictionary<string, uint> { { currency, amount } };
        }

        static W.CatalogItem Listed(CatalogItem item)
        {
            // Wraps a catalog item by setting the wrapper's catalogItem field. Every catalog-index
            // test passes its item through here.
            return Wrap<W.CatalogItem>(w => w.catalogItem = item);
        }

        [Fact]
        public void GetBundlesFromCatalogItemsIndexReadsTheBundle()
        {
            // Ready hands back the concrete action type, so the test can reach the action's FSM
            // fields without casts.
            var action = ActionHost.Ready(new PVUEActionsClientGetBundlesFromCatalogItemsIndex());
            // One bundle is filled with one item, one result table and one currency amount. Each
            // bundle output then has exactly one entry to check.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem { Bundle = new CatalogItemBundleInfo { BundledItems = L("gem"), BundledResultTables = L("loot"), BundledVirtualCurrencies = Amounts("GO", 5) } }));
            Assert.Equal(new object[] { "gem" }, action.bundleItems.Values);
            Assert.Equal(new object[] { "loot" }, action.bundleResultsTable.Values);
            Assert.Equal(new object[] { "GO" }, action.BundleVirtualCurrency_Keys.Values);
            // The expected boxed 5 is an int. For the test to pass, the uint amount from the
            // dictionary must land in the output array as an int, not a uint.
            Assert.Equal(new object[] { 5 }, action.BundleVirtualCurrency_Values.Values);
        }

        [Fact]
        public void GetConsumableFromCatalogItemsIndexReadsTheUsage()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetConsumableFromCatalogItemsIndex());
            // Only the Consumable section is set. The expected "Consumable" text in
            // isConsumableOrDurable follows from that, along with the usage count, period and
            // group.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem { Consumable = new CatalogItemConsumableInfo { UsageCount = 3, UsagePeriod = 60, UsagePeriodGroup = "daily" } }));
            Assert.Equal(new[] { "Consumable", "daily" }, Texts(action.isConsumableOrDurable, action.usagePeriodGroup));
            Assert.Equal(3, action.usageCount.Value);
            // UsagePeriod reaches a float output, so the test compares against 60f.
            Assert.Equal(60f, action.usagePeriod.Value);
        }

        [Fact]
        public void GetContainersFromCatalogItemsIndexReadsTheContainer()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetContainersFromCatalogItemsIndex());
            // KeyItemId goes to a single string output. The three content collections go to
            // arrays, and the currency dictionary is split into keys and values.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem { Container = new CatalogItemContainerInfo { KeyItemId = "key", ItemContents = L("gem"), ResultTableContents = L("loot"), VirtualCurrencyContents = Amounts("GO", 7) } }));
            Assert.Equal("key", action.keyItemId.Value);
            Assert.Equal(new object[] { "gem" }, action.itemContents.Values);
            Assert.Equal(new object[] { "loot" }, action.resultTableContents.Values);
            Assert.Equal(new object[] { "GO" }, action.VirtualCurrencyContents_Keys.Values);
            Assert.Equal(new object[] { 7 }, action.VirtualCurrencyContents_Values.Values);
        }

        [Fact]
        public void GetDisplayedFromCatalogItemsIndexReadsNameAndDescription()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetDisplayedFromCatalogItemsIndex());
            // Only the display name and description are set. The other catalog fields stay at
            // their defaults and are not read here.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem { DisplayName = "Sword", Description = "Sharp" }));
            Assert.Equal(new[] { "Sword", "Sharp" }, Texts(action.displayName, action.description));
        }

        [Fact]
        public void GetPricesFromCatalogItemsIndexReadsBothPriceLists()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPricesFromCatalogItemsIndex());
            // The virtual and real price dictionaries have different keys and amounts, so output
            // arrays swapped between the two would fail.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem { VirtualCurrencyPrices = Amounts("GO", 10), RealCurrencyPrices = Amounts("RM", 199) }));
            Assert.Equal(new object[] { "GO" }, action.VirtualCurrency_Currencies.Values);
            Assert.Equal(new object[] { 10 }, action.VirtualCurrency_Amounts.Values);
            Assert.Equal(new object[] { "RM" }, action.RealCurrency_Currencies.Values);
            Assert.Equal(new object[] { 199 }, action.RealCurrency_Amounts.Values);
            // An item without real prices empties the real arrays.
            RunAtOne(action, action.catalog, action.index, Listed(new CatalogItem()));
            // The same action instance is run again. These assertions prove that the "RM" and 199
            // written by the first run were replaced, not left behind.
            Assert.Empty(action.RealCurrency_Currencies.Values);
            Assert.Empty(action.RealCurrency_Amounts.Values);
        }

        static W.CartItem Cart()
        {
            // The three currency dictionaries use distinct keys (GO, RM, GE) and amounts (10, 199,
            // 3). Each key/value output pair can then be matched to the one dictionary it came
            // from.
            return Wrap<W.CartItem>(w => w.cartItem = new CartItem
            {
                ItemId = "sword", ItemClass = "weapon", ItemInstanceId = "i1", DisplayName = "Sword", Description = "Sharp",
                VirtualCurrencyPrices = Amounts("GO", 10), RealCurrencyPrices = Amounts("RM", 199), VCAmount = Amounts("GE", 3)
            });
        }

        /// <summary>
        /// The dynamic parameter lets one helper check both cart actions, because the two expose
        /// outputs with the same field names. The casts to string[] and object[] give Assert.Equal
        /// a static type; with a dynamic argument, its overload would be chosen only at run time.
        /// </summary>
        static void AssertCart(dynamic action)
        {
            Assert.Equal(new[] { "sword", "weapon", "i1", "Sword", "Sharp" }, (string[])Texts(action.itemID, action.itemClass, action.itemInstanceID, action.displayName, action.description));
            // Takes the first element of each key and value array and lays them out as key, amount
            // pairs. The amounts are expected as boxed ints.
            Assert.Equal(new object[] { "GO", 10, "RM", 199, "GE", 3 }, new object[]
            {
                action.VirtualCurrencyPrices_Keys.Values[0], action.VirtualCurrencyPrices_Values.Values[0], action.RealCurrencyPrices_Keys.Values[0],
                action.RealCurrencyPrices_Values.Values[0], action.VCAmounts_Keys.Values[0], action.VCAmounts_Values.Values[0]
            });
        }

        [Fact]
        public void GetCartItemPropertiesReadsTheCartItem()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCartItemProperties());
            // The direct action reads a single cart item variable instead of an array and an
            // index.
            action.cartItem.Value = Cart();
            AssertCart(Runs(action));
        }

        [Fact]
        public void GetCartItemPropertiesFromIndexReadsAndStoresTheItemAtIndex()
        {
            var cart = Cart();
            var action = ActionHost.Ready(new PVUEActionsClientGetCartItemPropertiesFromIndex());
            // RunAtOne returns the action, so the shared cart check runs on the outputs of the
            // index-based action.
            AssertCart(RunAtOne(action, action.contents, action.index, cart));
            // Assert.Same shows the action stores the very wrapper it picked from the array, not
            // an equal copy.
            Assert.Same(cart, action.storeCartItem.Value);
        }

        static W.CharacterLeaderboardEntry CharacterEntry()
        {
            // Every string field and both numbers get distinct values, so any two outputs mixed up
            // in the action would fail the check.
            return Wrap<W.CharacterLeaderboardEntry>(w => w.characterLeaderboardEntry = new CharacterLeaderboardEntry
            {
                PlayFabId = "PF1", CharacterId = "C1", CharacterName = "Hero", DisplayName = "Ann", CharacterType = "mage", StatValue = 42, Position = 2
            });
        }

        static void AssertCharacterEntry(dynamic action)
        {
            // The casts fix Assert.Equal's overload at compile time, as in AssertCart.
            Assert.Equal(new[] { "PF1", "C1", "Hero", "Ann", "mage" }, (string[])Texts(action.playfabID, action.characterID, action.characterName, action.displayName, action.characterType));
            // StatValue 42 and Position 2 are read from the int outputs.
            Assert.Equal(new[] { 42, 2 }, new int[] { action.statValue.Value, action.position.Value });
        }

        [Fact]
        public void GetCharacterLeaderboardEntryPropertiesReadsTheEntry()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterLeaderboardEntryProperties());
            // The leaderboard variable holds one wrapped entry directly, not an array.
            action.leaderboard.Value = CharacterEntry();
            AssertCharacterEntry(Runs(action));
        }

        [Fact]
        public void GetCharacterLeaderboardEntryPropertiesFromIndexReadsAndStoresTheEntryAtIndex()
        {
            var entry = CharacterEntry();
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterLeaderboardEntryPropertiesFromIndex());
            AssertCharacterEntry(RunAtOne(action, action.leaderboard, action.index, entry));
            // The FromIndex action writes the chosen entry to storeLeaderboard as the same
            // instance.
            Assert.Same(entry, action.storeLeaderboard.Value);
        }

        [Fact]
        public void GetPlayerLeaderboardEntryPropertiesFromIndexReadsAndStoresTheEntryAtIndex()
        {
            // This action has no direct twin in this file, so the player entry is built and
            // checked inline. It has only the id, name, stat and position fields.
            var entry = Wrap<W.PlayerLeaderboardEntry>(w => w.playerLeaderboardEntry = new PlayerLeaderboardEntry { PlayFabId = "PF1", DisplayName = "Ann", StatValue = 42, Position = 2 });
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerLeaderboardEntryPropertiesFromIndex());
            RunAtOne(action, action.leaderboard, action.index, entry);
            Assert.Equal(new[] { "PF1", "Ann" }, Texts(action.playfabID, action.displayName));
            Assert.Equal(new[] { 42, 2 }, new[] { action.statValue.Value, action.position.Value });
            Assert.Same(entry, action.storeLeaderboard.Value);
        }

        static W.CharacterResult Character()
        {
            // Only the three identifying fields are set. The direct and the index-based character
            // tests both check them.
            return Wrap<W.CharacterResult>(w => w.characterResult = new CharacterResult { CharacterId = "C1", CharacterName = "Hero", CharacterType = "mage" });
        }

        [Fact]
        public void GetCharacterResultPropertiesReadsTheCharacter()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterResultProperties());
            action.character.Value = Character();
            Runs(action);
            // The direct action is called through Runs only for its effect, and its outputs are
            // read from the local variable.
            Assert.Equal(new[] { "C1", "Hero", "mage" }, Texts(action.characterID, action.characterName, action.characterType));
        }

        [Fact]
        public void GetCharacterResultPropertiesFromIndexReadsAndStoresTheWrapperAtIndex()
        {
            var character = Character();
            var action = ActionHost.Ready(new PVUEActionsClientGetCharacterResultPropertiesFromIndex());
            RunAtOne(action, action.characters, action.index, character);
            Assert.Equal(new[] { "C1", "Hero", "mage" }, Texts(action.characterID, action.characterName, action.characterType));
            // Unlike the other store outputs, storeCharacter is an array variable. It ends up
            // holding exactly the one picked wrapper.
            Assert.Equal(new object[] { character }, action.storeCharacter.Values);
        }

        static W.FriendInfo Friend()
        {
            // Facebook, Game Center and Steam info are all filled in, including two Steam enum
            // values. The profile is an empty model that matters only for its identity.
            return Wrap<W.FriendInfo>(w => w.friendInfo = new FriendInfo
            {
                CurrentMatchmakerLobbyId = "lobby", FriendPlayFabId = "PF2", TitleDisplayName = "Bob", Username = "bob", Tags = L("guild"),
                FacebookInfo = new UserFacebookInfo { FacebookId = "fb2", FullName = "Bob B" },
                GameCenterInfo = new UserGameCenterInfo { GameCenterId = "gc2" },
                SteamInfo = new UserSteamInfo { SteamActivationStatus = TitleActivationStatus.ActivatedSteam, SteamCountry = "DE", SteamCurrency = Currency.USD, SteamId = "st2" },
                Profile = new PlayerProfileModel()
            });
        }

        /// <summary>
        /// Checks every friend output against the wrapper built by Friend, comparing both strings
        /// and enum values.
        /// </summary>
        static void AssertFriend(dynamic action, W.FriendInfo friend)
        {
            Assert.Equal(new[] { "lobby", "fb2", "Bob B", "PF2", "gc2", "DE", "st2", "Bob", "bob" }, (string[])Texts(action.currentMatchmakerLobbyId,
                action.FacebookInfo_facebookId, action.FacebookInfo_fullName, action.friendPlayfabId, action.GameCenterInfo_GameCenterId,
                action.SteamInfo_SteamCountry, action.SteamInfo_SteamId, action.titleDisplayName, action.username));
            // Assert.Equal<object> compares the enum boxed as an object, which is how the output
            // variable hands its Value back.
            Assert.Equal<object>(TitleActivationStatus.ActivatedSteam, action.SteamInfo_SteamActivationStatus.Value);
            Assert.Equal<object>(Currency.USD, action.SteamInfo_SteamCurrency.Value);
            Assert.Equal(new object[] { "guild" }, (object[])action.tags.Values);
            // The profile output must hold a W.PlayerProfileModel whose inner model is the very
            // profile object from the friend.
            Assert.Same(friend.friendInfo.Profile, ((W.PlayerProfileModel)action.profile.Value).playerProfileModel);
        }

        // The enum outputs start at their first value; clearing them shows that the action writes them.
        static void ClearSteamEnums(dynamic action)
        {
            // A null value here can only turn back into the expected enum if the action writes
            // this output during the run.
            action.SteamInfo_SteamActivationStatus.Value = null;
            action.SteamInfo_SteamCurrency.Value = null;
        }

        [Fact]
        public void GetFriendInfoPropertiesReadsTheFriend()
        {
            var friend = Friend();
            var action = ActionHost.Ready(new PVUEActionsClientGetFriendInfoProperties());
            action.friendInfos.Value = friend;
            // Clears the enum outputs before the first run, so the Steam checks in AssertFriend
            // show values the action actually wrote.
            ClearSteamEnums(action);
            AssertFriend(Runs(action), friend);

            // A second friend with no platform links must not keep the first one's ids.
            action.friendInfos.Value = Wrap<W.FriendInfo>(w => w.friendInfo = new FriendInfo { FriendPlayFabId = "F2" });
            // OnEnter is called again on the same action, without Runs, to repeat the read against
            // the new friend.
            action.OnEnter();
            // The ids and names from the first friend must give way to empty strings. Leftover
            // text or null would both fail this check.
            Assert.Equal(new[] { "F2", "", "", "", "", "" }, Texts(action.friendPlayfabId, action.FacebookInfo_facebookId, action.FacebookInfo_fullName,
                action.GameCenterInfo_GameCenterId, action.SteamInfo_SteamCountry, action.SteamInfo_SteamId));
        }

        [Fact]
        public void GetFriendInfoPropertiesFromIndexReadsAndStoresTheFriendAtIndex()
        {
            var friend = Friend();
            var action = ActionHost.Ready(new PVUEActionsClientGetFriendInfoPropertiesFromIndex());
            // The enums are cleared before RunAtOne runs the action, for the same reason as in the
            // direct test.
            ClearSteamEnums(action);
            AssertFriend(RunAtOne(action, action.friendInfos, action.index, friend), friend);
            Assert.Same(friend, action.storeFriendInfo.Value);
        }

        static W.GameInfo Game()
        {
            // Region is an enum, while MaxPlayers and RunTime are numbers that must arrive in int
            // outputs. A single player id fills the list.
            return Wrap<W.GameInfo>(w => w.gameInfo = new GameInfo
            {
                Region = Region.USCentral, LobbyID = "lobby", BuildVersion = "1.2", GameMode = "duel", StatisticName = "elo", MaxPlayers = 8,
                PlayerUserIds = L("bob"), RunTime = 90, GameServerStateEnum = "Open"
            });
        }

        static void AssertGame(dynamic action)
        {
            Assert.Equal<object>(Region.USCentral, action.region.Value);
            // GameServerStateEnum must come out as the plain string "Open" in gameServerState.
            Assert.Equal(new[] { "lobby", "1.2", "duel", "elo", "Open" }, (string[])Texts(action.lobbyID, action.buildVersion, action.gameMode, action.statisticName, action.gameServerState));
            Assert.Equal(new[] { 8, 90 }, new int[] { action.maxPlayers.Value, action.runtime.Value });
            Assert.Equal(new object[] { "bob" }, (object[])action.playerUserIDs.Values);
        }

        [Fact]
        public void GetGameInfoPropertiesReadsTheGame()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetGameInfoProperties());
            action.game.Value = Game();
            // Region is cleared first, so the Region.USCentral check in AssertGame shows a value
            // the action wrote.
            action.region.Value = null;
            AssertGame(Runs(action));
        }

        [Fact]
        public void GetGameInfoPropertiesFromIndexReadsAndStoresTheGameAtIndex()
        {
            var game = Game();
            var action = ActionHost.Ready(new PVUEActionsClientGetGameInfoPropertiesFromIndex());
            action.region.Value = null;
            AssertGame(RunAtOne(action, action.games, action.index, game));
            Assert.Same(game, action.storeGameInfo.Value);
        }

        static ItemInstance Item()
        {
            // Purchase and expiration dates are a week apart. CustomData has one pair, so the key
            // and value output arrays each hold one element.
            return new ItemInstance
            {
                ItemId = "sword", ItemInstanceId = "i1", ItemClass = "weapon", PurchaseDate = Day, Expiration = Day.AddDays(7), RemainingUses = 4,
                UsesIncrementedBy = 1, Annotation = "gift", CatalogVersion = "v1", BundleParent = "chest", DisplayName = "Sword", UnitCurrency = "GO",
                UnitPrice = 250, BundleContents = L("gem"), CustomData = new Dictionary<string, string> { { "color", "red" } }
            };
        }

        static void AssertItem(dynamic action)
        {
            // Both dates are expected as the text that ToString gives for the matching DateTime.
            Assert.Equal(new[] { "sword", "i1", "weapon", Day.ToString(), Day.AddDays(7).ToString(), "gift", "v1", "chest", "Sword", "GO" },
                (string[])Texts(action.itemID, action.itemInstanceID, action.itemClass, action.purchaseDate, action.expirationDate, action.annotation,
                action.catalogVersion, action.bundleParent, action.displayName, action.unitCurrency));
            // Remaining uses, uses incremented and unit price each come out as an int.
            Assert.Equal(new[] { 4, 1, 250 }, new int[] { action.remainingUses.Value, action.usesIncrementedBy.Value, action.unitPrice.Value });
            Assert.Equal(new object[] { "gem" }, (object[])action.bundleContents.Values);
            Assert.Equal(new object[] { "color" }, (object[])action.customDataKeys.Values);
            Assert.Equal(new object[] { "red" }, (object[])action.customDataValues.Values);
        }

        [Fact]
        public void GetItemInstancePropertiesReadsTheItem()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetItemInstanceProperties());
            // The model is wrapped inline, because only the index test needs to keep a reference
            // to its wrapper.
            action.itemInstance.Value = Wrap<W.ItemInstance>(w => w.itemInstance = Item());
            AssertItem(Runs(action));
        }

        [Fact]
        public void GetItemInstancePropertiesFromIndexReadsAndStoresTheItemAtIndex()
        {
            var item = Wrap<W.ItemInstance>(w => w.itemInstance = Item());
            var action = ActionHost.Ready(new PVUEActionsClientGetItemInstancePropertiesFromIndex());
            // Here the itemInstance field is the array input, not a single wrapper as in the
            // direct action.
            AssertItem(RunAtOne(action, action.itemInstance, action.index, item));
            Assert.Same(item, action.storeItemInstance.Value);
        }

        static W.LogStatement Statement()
        {
            // Level and message are read into string outputs; the Data payload is given as text.
            return Wrap<W.LogStatement>(w => w.logStatement = new LogStatement { Level = "Error", Message = "boom", Data = "{\"hp\":0}" });
        }

        [Fact]
        public void GetLogStatementPropertiesReadsTheStatement()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetLogStatementProperties());
            action.logStatement.Value = Statement();
            Runs(action);
            // Only level and message are compared as text.
            Assert.Equal(new[] { "Error", "boom" }, Texts(action.level, action.message));
            Assert.Null(action.data.Value);
        }

        [Fact]
        public void GetLogStatementPropertiesFromIndexReadsAndStoresTheStatementAtIndex()
        {
            var statement = Statement();
            var action = ActionHost.Ready(new PVUEActionsClientGetLogStatementPropertiesFromIndex());
            RunAtOne(action, action.logStatements, action.index, statement);
            Assert.Equal(new[] { "Error", "boom" }, Texts(action.level, action.message));
            Assert.Null(action.data.Value);
            Assert.Same(statement, action.storeLogStatement.Value);
        }

        static W.PaymentOption Payment()
        {
            // Price and StoreCredit are unsigned in the model, and AssertPayment expects them as
            // ints.
            return Wrap<W.PaymentOption>(w => w.paymentOption = new PaymentOption { Currency = "RM", ProviderName = "Steam", Price = 499, StoreCredit = 100 });
        }

        static void AssertPayment(dynamic action)
        {
            Assert.Equal(new[] { "RM", "Steam" }, (string[])Texts(action.currency, action.providerName));
            // The casts give Assert.Equal a static type, as in AssertCart.
            Assert.Equal(new[] { 499, 100 }, new int[] { action.price.Value, action.storeCredit.Value });
        }

        [Fact]
        public void GetPaymentOptionPropertiesReadsTheOption()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPaymentOptionProperties());
            // Sets the single option variable directly; no index is involved.
            action.paymentOption.Value = Payment();
            AssertPayment(Runs(action));
        }

        [Fact]
        public void GetPaymentOptionPropertiesFromIndexReadsAndStoresTheOptionAtIndex()
        {
            var option = Payment();
            var action = ActionHost.Ready(new PVUEActionsClientGetPaymentOptionPropertiesFromIndex());
            AssertPayment(RunAtOne(action, action.paymentOption, action.index, option));
            // The option chosen at index 1 is stored back as the same instance.
            Assert.Same(option, action.storePaymentOption.Value);
        }

        [Fact]
        public void GetPlayerStatisticVersionPropertiesReadsTheVersionAtIndexWithItsArchive()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerStatisticVersionProperties());
            // This action has no FromIndex in its name, but it still reads from an array at an
            // index, so it goes through RunAtOne.
            RunAtOne(action, action.playerStatistics, action.index, Wrap<W.PlayerStatisticVersion>(w => w.playerStatisticVersion = new PlayerStatisticVersion
            {
                StatisticName = "elo", Version = 3, ScheduledActivationTime = Day, ActivationTime = Day.AddHours(1), ScheduledDeactivationTime = Day.AddDays(1),
                DeactivationTime = Day.AddDays(2), Status = "Complete", ArchiveDownloadUrl = "https://archive/elo-3"
            }));
            // The four activation and deactivation times are spread over hours and days, so each
            // output has its own expected string. Status ends up in archiveStatus.
            Assert.Equal(new[] { "elo", Day.ToString(), Day.AddHours(1).ToString(), Day.AddDays(1).ToString(), Day.AddDays(2).ToString(), "Complete", "https://archive/elo-3" },
                Texts(action.statisticName, action.scheduledActivationTime, action.activationTime, action.scheduledDeactivationTime, action.deactivationTime,
                action.archiveStatus, action.archiveDownloadURL));
            // Version 3 is read into an int output.
            Assert.Equal(3, action.version.Value);
        }

        static W.TradeInfo Trade()
        {
            // Each id list has one element, and the four timestamps are an hour apart. This keeps
            // every list and date output distinct.
            return Wrap<W.TradeInfo>(w => w.tradeInfo = new TradeInfo
            {
                Status = "Open", TradeId = "T1", OfferingPlayerId = "PF1", OfferedInventoryInstanceIds = L("i1"), OfferedCatalogItemIds = L("sword"),
                RequestedCatalogItemIds = L("shield"), AllowedPlayerIds = L("PF2"), AcceptedPlayerId = "PF2",
                OpenedAt = Day, FilledAt = Day.AddHours(1), CancelledAt = Day.AddHours(2), InvalidatedAt = Day.AddHours(3)
            });
        }

        // AcceptedInventoryInstanceIds is left null: the action writes an empty array for it.
        static void AssertTrade(dynamic action)
        {
            // Status, ids and the four timestamps are compared in one row of strings.
            Assert.Equal(new[] { "Open", "T1", "PF1", "PF2", Day.ToString(), Day.AddHours(1).ToString(), Day.AddHours(2).ToString(), Day.AddHours(3).ToString() },
                (string[])Texts(action.status, action.tradeID, action.offeringPlayerID, action.acceptedPlayerID, action.openedAt, action.filledAt, action.cancelledAt, action.invalidatedAt));
            // Takes the single element of each id list that was filled in.
            Assert.Equal(new object[] { "i1", "sword", "shield", "PF2" }, new object[]
            {
                action.offeredInventoryInstanceIds.Values[0], action.offeredCatalogItemIds.Values[0], action.requestedCatalogItemIds.Values[0], action.allowedPlayerIds.Values[0]
            });
            // Assert.Empty passes only if the output holds a non-null array with no elements.
            Assert.Empty(action.acceptedInventoryInstanceIds.Values);
        }

        [Fact]
        public void GetTradeInfoPropertiesReadsTheTrade()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetTradeInfoProperties());
            action.tradeInfo.Value = Trade();
            // The "stale" entry is seeded first. The Empty check in AssertTrade can pass only if
            // the action overwrites this array.
            action.acceptedInventoryInstanceIds.Values = new object[] { "stale" };
            AssertTrade(Runs(action));
        }

        [Fact]
        public void GetTradeInfoPropertiesFromIndexReadsAndStoresTheTradeAtIndex()
        {
            var trade = Trade();
            var action = ActionHost.Ready(new PVUEActionsClientGetTradeInfoPropertiesFromIndex());
            action.acceptedInventoryInstanceIds.Values = new object[] { "stale" };
            // The stale seed above works the same way here.
            AssertTrade(RunAtOne(action, action.tradeInfos, action.index, trade));
            Assert.Same(trade, action.storeTradeInfo.Value);
        }

        static UserAccountInfo Account()
        {
            // Every linked-account section gets its own distinct values, so a wrong mapping from
            // any section to an output shows up. isBanned is true, so the flag has a value to
            // read.
            return new UserAccountInfo
            {
                PlayFabId = "PF1", Created = Day, Username = "ann",
                TitleInfo = new UserTitleInfo { DisplayName = "Ann", Origination = "CustomId", Created = Day.AddDays(1), FirstLogin = Day.AddDays(2), LastLogin = Day.AddDays(3), isBanned = true },
                PrivateInfo = new UserPrivateAccountInfo { Email = "ann@example.com" },
                FacebookInfo = new UserFacebookInfo { FacebookId = "fb1", FullName = "Ann A" },
                SteamInfo = new UserSteamInfo { SteamId = "st1", SteamCountry = "DE", SteamCurrency = Currency.USD, SteamActivationStatus = TitleActivationStatus.ActivatedSteam },
                GameCenterInfo = new UserGameCenterInfo { GameCenterId = "gc1" },
                IosDeviceInfo = new UserIosDeviceInfo { IosDeviceId = "ios1" },
                AndroidDeviceInfo = new UserAndroidDeviceInfo { AndroidDeviceId = "and1" },
                KongregateInfo = new UserKongregateInfo { KongregateId = "kg1", KongregateName = "kong" },
                TwitchInfo = new UserTwitchInfo { TwitchId = "tw1", TwitchUserName = "twitchy" },
                PsnInfo = new UserPsnInfo { PsnAccountId = "psn1", PsnOnlineId = "online1" },
                GoogleInfo = new UserGoogleInfo { GoogleId = "g1", GoogleEmail = "ann@gmail.example", GoogleGender = "female", GoogleLocale = "de-DE" },
                XboxInfo = new UserXboxInfo { XboxUserId = "xb1" },
                CustomIdInfo = new UserCustomIdInfo { CustomId = "c1" }
            };
        }

        // The fields the account info action and the payload action name alike.
        static void AssertAccount(dynamic action)
        {
            // The Steam currency and activation enums come out as their names, "USD" and
            // "ActivatedSteam". The outputs list Google locale before gender, unlike the order in
            // Account.
            Assert.Equal(new[]
            {
                "Ann", "CustomId", Day.AddDays(1).ToString(), Day.AddDays(2).ToString(), Day.AddDays(3).ToString(), "ann@example.com", "fb1", "Ann A",
                "st1", "DE", "USD", "ActivatedSteam", "gc1", "ios1", "and1", "kg1", "kong", "psn1", "online1", "g1", "ann@gmail.example", "de-DE", "female", "xb1", "c1"
            }, (string[])Texts(action.titleInfoDisplayName, action.titleInfoOrigination, action.titleInfoCreated, action.titleInfoFirstLogin, action.titleInfoLastLogin,
                action.privateInfoEmail, action.facebookInfoID, action.facebookInfoName, action.steamInfoID, action.steamInfoCountry, action.steamInfoCurrency,
                action.steamInfoActivation, action.gameCenterInfoID, action.iOSInfoDeviceID, action.androidInfoDeviceID, action.kongregateInfoID,
                action.kongregateInfoName, action.PSNInfoAccountID, action.PSNInfoOnlineID, action.googleInfoID, action.googleInfoEmail, action.googleInfoLocale,
                action.googleInfoGender, action.XBOXInfoID, action.customIDInfoID));
            // isBanned, set to true in Account, is read into a bool output.
            Assert.True(action.titleInfoIsBanned.Value);
        }

        [Fact]
        public void GetUserAccountInfoPropertiesReadsEveryLinkedAccount()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserAccountInfoProperties());
            action.userInfo.Value = Wrap<W.UserAccountInfo>(w => w.userAccountInfo = Account());
            Runs(action);
            // These fields have no counterpart in the payload action, so they are checked here and
            // not in AssertAccount.
            Assert.Equal(new[] { "PF1", Day.ToString(), "ann", "tw1", "twitchy" }, Texts(action.playFabID, action.created, action.userName, action.twitchID, action.twitchUsername));
            AssertAccount(action);
            ((W.UserAccountInfo)action.userInfo.Value).userAccountInfo.TitleInfo.isBanned = null;
            // After the rerun the flag reads false, so a null isBanned gives false.
            Assert.False(Runs(action).titleInfoIsBanned.Value);
        }

        static UserDataRecord Record(string value)
        {
            // Every record shares the timestamp and the Private permission and differs only in
            // value. Identity checks then tell records apart.
            return new UserDataRecord { Value = value, LastUpdated = Day, Permission = UserDataPermission.Private };
        }

        static void AssertRecord(dynamic action)
        {
            Assert.Equal(new[] { "gold", Day.ToString() }, (string[])Texts(action.value, action.lastUpdated));
            // Permission is an enum, boxed and compared as an object.
            Assert.Equal<object>(UserDataPermission.Private, action.permission.Value);
        }

        [Fact]
        public void GetUserDataRecordPropertiesReadsTheRecord()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetUserDataRecordProperties());
            action.userData.Value = Wrap<W.UserDataRecord>(w => w.userDataRecord = Record("gold"));
            // Clearing permission first proves the action writes the enum.
            action.permission.Value = null;
            AssertRecord(Runs(action));
        }

        [Fact]
        public void GetUserDataRecordPropertiesFromIndexReadsAndStoresTheRecordAtIndex()
        {
            var record = Wrap<W.UserDataRecord>(w => w.userDataRecord = Record("gold"));
            var action = ActionHost.Ready(new PVUEActionsClientGetUserDataRecordPropertiesFromIndex());
            action.permission.Value = null;
            AssertRecord(RunAtOne(action, action.userDatas, action.index, record));
            Assert.Same(record, action.storeUserData.Value);
        }

        static W.VirtualCurrencyRechargeTime Recharge()
        {
            // The seconds and the maximum go to int outputs, and the recharge time goes to a
            // string.
            return Wrap<W.VirtualCurrencyRechargeTime>(w => w.virtualCurrencyRechargeTime = new VirtualCurrencyRechargeTime { SecondsToRecharge = 30, RechargeTime = Day, RechargeMax = 5 });
        }

        static void AssertRecharge(dynamic action)
        {
            Assert.Equal(new[] { 30, 5 }, new int[] { action.secondsToReCharge.Value, action.rechargeMax.Value });
            // The cast to string gives Assert.Equal a static type for the dynamic value.
            Assert.Equal(Day.ToString(), (string)action.rechargeTime.Value);
        }

        [Fact]
        public void GetVirtualCurrencyRechargeTimePropertiesReadsTheTimer()
        {
            var action = ActionHost.Ready(new PVUEActionsClientGetVirtualCurrencyRechargeTimeProperties());
            action.VirtualCurrencyRechargeTime.Value = Recharge();
            AssertRecharge(Runs(action));
        }

        [Fact]
        public void GetVirtualCurrencyRechargeTimePropertiesFromIndexReadsAndStoresTheTimerAtIndex()
        {
            var recharge = Recharge();
            var action = ActionHost.Ready(new PVUEActionsClientGetVirtualCurrencyRechargeTimePropertiesFromIndex());
            AssertRecharge(RunAtOne(action, action.VirtualCurrencyRechargeTime, action.index, recharge));
            // The picked timer is written back as the same instance.
            Assert.Same(recharge, action.storeVirtualCurrentTime.Value);
        }

        [Fact]
        public void GetPlayerCombinedInfoResultPayloadPropertiesUnpacksEverySection()
        {
            // These locals are kept so the test can later show that each section's output wraps
            // the very object put into the payload. The empty models exist only for those identity
            // checks.
            var item = Item();
            var recharge = new VirtualCurrencyRechargeTime();
            var records = new[] { Record("gold"), Record("silver") };
            var character = new CharacterResult();
            var inventory = new CharacterInventory();
            var statistic = new StatisticValue();
            var profile = new PlayerProfileModel();
            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties());
            // Fills every section of the combined payload with one entry, or one pair for the
            // versioned user data. Each section can then be traced to exactly one output.
            action.infoResultPayload.Value = Wrap<W.GetPlayerCombinedInfoResultPayload>(w => w.getPlayerCombinedInfoResultPayload = new GetPlayerCombinedInfoResultPayload
            {
                AccountInfo = Account(), UserInventory = new List<ItemInstance> { item },
                UserVirtualCurrency = new Dictionary<string, int> { { "GO", 100 } },
                UserVirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { { "GE", recharge } },
                UserData = new Dictionary<string, UserDataRecord> { { "bag", records[0] } }, UserDataVersion = 3,
                UserReadOnlyData = new Dictionary<string, UserDataRecord> { { "rank", records[1] } }, UserReadOnlyDataVersion = 4,
                CharacterList = new List<CharacterResult> { character }, CharacterInventories = new List<CharacterInventory> { inventory },
                TitleData = new Dictionary<string, string> { { "motd", "hello" } }, PlayerStatistics = new List<StatisticValue> { statistic }, PlayerProfile = profile
            });
            Runs(action);
            // The payload action prefixes its top-level account outputs with accountInfo, so these
            // are checked here. AssertAccount covers the fields the two actions name alike.
            Assert.Equal(new[] { "PF1", Day.ToString(), "ann" }, Texts(action.accountInfoPlayFabID, action.accountInfoCreated, action.accountInfoUserName));
            AssertAccount(action);
            // Assert.Single fails if the inventory output has other than one element. IsType
            // requires exactly W.ItemInstance, and Assert.Same ties its inner model to the item
            // put in.
            Assert.Same(item, Assert.IsType<W.ItemInstance>(Assert.Single(action.inventory.Values)).itemInstance);
            // Dictionary keys and values are checked from index 0. The currency value 100 must
            // arrive as an int, and the data versions 3 and 4 come from the payload's version
            // fields.
            Assert.Equal(new object[] { "GO", 100, "GE", "bag", 3, "rank", 4, "motd", "hello" }, new object[]
            {
                action.VirtualCurrency_Keys.Values[0], action.VirtualCurrency_Values.Values[0], action.VirtualCurrencyRecharge_Keys.Values[0],
                action.UserData_Keys.Values[0], action.userDataVersion.Value, action.UserReadOnlyData_Keys.Values[0], action.userReadOnlyDataVersion.Value,
                action.TitleData_Keys.Values[0], action.TitleData_Values.Values[0]
            });
            // The recharge values are not plain data. Each is a fresh wrapper type around the
            // original recharge object, so it is checked by identity.
            Assert.Same(recharge, Assert.IsType<W.VirtualCurrencyRechargeTime>(Assert.Single(action.VirtualCurrencyRecharge_Values.Values)).virtualCurrencyRechargeTime);
            // Records[0] was stored under "bag" in UserData and records[1] under "rank" in
            // read-only data. Mixing up the two dictionaries would fail one of these lines.
            Assert.Same(records[0], Assert.IsType<W.UserDataRecord>(Assert.Single(action.UserData_Values.Values)).userDataRecord);
            Assert.Same(records[1], Assert.IsType<W.UserDataRecord>(Assert.Single(action.UserReadOnlyData_Values.Values)).userDataRecord);
            Assert.Same(character, Assert.IsType<W.CharacterResult>(Assert.Single(action.characterList.Values)).characterResult);
            Assert.Same(inventory, Assert.IsType<W.CharacterInventory>(Assert.Single(action.characterInventories.Values)).characterInventory);
            Assert.Same(statistic, Assert.IsType<W.StatisticValue>(Assert.Single(action.playerStatistics.Values)).statisticValue);
            // The profile output is a single wrapper, not an array.
            Assert.Same(profile, Assert.IsType<W.PlayerProfileModel>(action.playerProfileModel.Value).playerProfileModel);
        }

        [Fact]
        public void AFailedLoginLeavesThePayloadEmptyAndThePayloadPropertiesReportIt()
        {
            // Makes the next service call fail with InvalidParams, so the login takes its error
            // path.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            // The two names given to Ready come back in the warning text asserted further down.
            var login = ActionHost.Ready(new PVUEActionsClientLoginWithCustomID(), "Boot", "Login");
            login.customID.Value = "nobody";
            // An unset wrapper is enough for the request parameters, because the call fails.
            login.infoRequestParameters.Value = ScriptableObject.CreateInstance<W.GetPlayerCombinedInfoRequestParams>();
            login.errorEvent = new FsmEvent("loginFailed");
            login.OnEnter();
            // On failure the error output holds the error code's name, and only the error event is
            // sent.
            Assert.Equal("InvalidParams", login.error.Value);
            Assert.Equal(new[] { "loginFailed" }, login.Fsm.EventsSent.ConvertAll(e => e.Name));
            // The login must not report itself finished after a failed call.
            Assert.False(login.Finished);

            var action = ActionHost.Ready(new PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties(), "Boot", "Login");
            // The payload variable object itself is shared, not its value. The second action
            // therefore sees exactly what the failed login left in it.
            action.infoResultPayload = login.infoResultPayload;
            action.errorEvent = new FsmEvent("noPayload");
            var console = Console.Out;
            var output = new StringWriter();
            // The action's warning goes to the console, so Console.Out is swapped for a
            // StringWriter to capture it.
            Console.SetOut(output);
            try
            {
                action.OnEnter();
            }
            finally
            {
                // Puts the original writer back even if OnEnter throws. Without this, later tests
                // would write into this StringWriter.
                Console.SetOut(console);
            }
            // StartsWith leaves the rest of the message free; only the fixed opening with the FSM
            // names is checked.
            Assert.StartsWith("The 'Boot' FSM Login's Info Result Payload variable is null!", action.error.Value);
            // The console output must be that error text with a "Warning: " prefix, written
            // exactly once on a single line.
            Assert.Equal("Warning: " + action.error.Value + Environment.NewLine, output.ToString());
            // On a missing payload the action sends only its own error event.
            Assert.Equal(new[] { "noPayload" }, action.Fsm.EventsSent.ConvertAll(e => e.Name));
        }

        [Fact]
        public void SetGenericServiceIdPropertiesWrapsTheServiceAndUser()
        {
            // This runs the other way from the read tests: FSM inputs are turned into a wrapped
            // model.
            var action = ActionHost.Ready(new PVUEActionsClientSetGenericServiceIdProperties());
            action.serviceName.Value = "forum";
            action.userId.Value = "u7";
            Runs(action);
            // The output must hold a W.GenericServiceId, and its inner model carries the two
            // inputs unchanged.
            var id = Assert.IsType<W.GenericServiceId>(action.genericId.Value).genericServiceId;
            Assert.Equal(new[] { "forum", "u7" }, new[] { id.ServiceName, id.UserId });
        }

        [Fact]
        public void SetItemsPurchaseRequestPropertiesBuildsOneRequestPerItem()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSetItemsPurchaseRequestProperties());
            // The inputs are parallel arrays, matched by position. String and int literals convert
            // to FsmString and FsmInt.
            action.itemIDs = new FsmString[] { "sword", "shield" };
            action.quantities = new FsmInt[] { 1, 2 };
            action.annotations = new FsmString[] { "a", "b" };
            // The first item upgrades from one item and the second from none. This covers both a
            // filled list and an empty one.
            action.upgradeFromItems = new[]
            {
                new PVUEActionsClientSetItemsPurchaseRequestProperties.UpgradeFromItems { upgradeFromItems = new FsmArray { Values = new[] { "dagger" } } },
                new PVUEActionsClientSetItemsPurchaseRequestProperties.UpgradeFromItems { upgradeFromItems = new FsmArray { Values = new string[0] } }
            };
            Runs(action);
            // IsType requires the output array to be exactly W.ItemPurchaseRequest[]. Each element
            // is then unwrapped to its request.
            var requests = Array.ConvertAll(Assert.IsType<W.ItemPurchaseRequest[]>(action.items.Values), w => w.itemPurchaseRequest);
            Assert.Equal(new[] { "sword", "shield", "a", "b" }, new[] { requests[0].ItemId, requests[1].ItemId, requests[0].Annotation, requests[1].Annotation });
            // The int quantities 1 and 2 arrive as uint Quantity values on the requests.
            Assert.Equal(new uint[] { 1, 2 }, new[] { requests[0].Quantity, requests[1].Quantity });
            Assert.Equal(new[] { "dagger" }, requests[0].UpgradeFromItems);
            // An empty source array must give an empty list. Assert.Empty would fail on null.
            Assert.Empty(requests[1].UpgradeFromItems);
        }

        [Fact]
        public void SetPlayerProfileViewConstraintsPropertiesCopiesEachFlagToItsConstraint()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSetPlayerProfileViewConstraintsProperties());
            // Uses reflection to find every public field whose name starts with "show", so no flag
            // is listed by hand.
            var flags = Array.FindAll(action.GetType().GetFields(), f => f.Name.StartsWith("show"));
            for (int i = 0; i < flags.Length; i++)
            {
                // Alternates true and false by position. With 15 flags this gives 8 true and 7
                // false, so a flag stuck at either value would fail.
                flags[i].SetValue(action, i % 2 == 0);
            }
            Runs(action);
            var constraints = Assert.IsType<W.PlayerProfileViewConstraints>(action.profileContraints.Value).playerProfileViewConstraints;
            // Pins the count at 15, so a change in field names that shrinks the reflection match
            // can't pass quietly.
            Assert.Equal(15, flags.Length);
            foreach (var flag in flags)
            {
                // IgnoreCase matches each action flag to the constraint field whose name differs
                // only in letter case. If no field matches, GetValue on null throws and the test
                // fails.
                var shown = typeof(PlayerProfileViewConstraints).GetField(flag.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                Assert.Equal(flag.GetValue(action), shown.GetValue(constraints));
            }
        }

        [Fact]
        public void SetStatisticUpdatePropertiesBuildsOneUpdatePerName()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSetStatisticUpdateProperties());
            // Two statistics with versions 2 and 0 check the conversion for a non-zero and a zero
            // version.
            action.statisticNames = new FsmString[] { "kills", "wins" };
            action.values = new FsmInt[] { 5, 6 };
            action.versions = new FsmInt[] { 2, 0 };
            Runs(action);
            var updates = Array.ConvertAll(Assert.IsType<W.StatisticUpdate[]>(action.statistics.Values), w => w.statisticUpdate);
            Assert.Equal(new[] { "kills", "wins" }, new[] { updates[0].StatisticName, updates[1].StatisticName });
            Assert.Equal(new[] { 5, 6 }, new[] { updates[0].Value, updates[1].Value });
            // Both versions must arrive as non-null uint? values. A version of 0 stays 0 and does
            // not turn into null.
            Assert.Equal(new uint?[] { 2, 0 }, new[] { updates[0].Version, updates[1].Version });
        }
    }
}
