/*
 * Drives PlayFab-backed PlayMaker actions through a single OnEnter call each and checks the FSM
 * variables, sent events and Finished flag they leave behind. Each test readies a fresh action
 * with ActionHost, fills its input variables and then asserts. Tests whose action calls the
 * service first register a reply or a failure with Service, and the results are asserted right
 * after OnEnter returns. Login builds one full custom-ID login, and two tests reuse it, differing
 * only in the NewlyCreated flag the reply carries. The settings tests read the static
 * PlayFabSettings, whose values persist across tests.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;

namespace Actions.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SetTitleIDSetsTheTitleId()
        {
            // The title id lands in the static PlayFabSettings rather than on the action, so it
            // stays set for any later test that reads TitleId.
            var action = ActionHost.Ready(new PVUEActionsClientSetTitleID());
            action.titleID.Value = "T1";
            action.OnEnter();
            Assert.Equal("T1", PlayFabSettings.TitleId);
            Assert.True(action.Finished);
        }

        [Fact]
        public void AdminSetDeveloperKeySetsTheKey()
        {
            // The admin and server key actions both write the same static DeveloperSecretKey, and
            // each test uses its own key so that it checks its own write.
            var action = ActionHost.Ready(new PVUEActionsAdminSetDeveloperKey());
            action.developerKey.Value = "admin-key";
            action.OnEnter();
            Assert.Equal("admin-key", PlayFabSettings.DeveloperSecretKey);
            Assert.True(action.Finished);
        }

        [Fact]
        public void ServerSetDeveloperKeySetsTheKey()
        {
            var action = ActionHost.Ready(new PVUEActionsServerSetDeveloperKey());
            action.developerKey.Value = "server-key";
            action.OnEnter();
            Assert.Equal("server-key", PlayFabSettings.DeveloperSecretKey);
            Assert.True(action.Finished);
        }

        [Fact]
        public void SetPlayerCombinedInfoRequestParamsPropertiesWrapsTheFlagsAndKeys()
        {
            var action = ActionHost.Ready(new PVUEActionsClientSetPlayerCombinedInfoRequestParamsProperties());
            action.getUserInfo = true;
            action.getTitleData = true;
            action.titleDataKeys = new[] { "motd" };
            action.OnEnter();
            // The PlayFab params object comes back inside a ScriptableObject wrapper held by the
            // FsmObject, and the test unwraps it through its field.
            var wrapper = Assert.IsType<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams>(action.infoRequestParameters.Value);
            var parameters = wrapper.getPlayerCombinedInfoRequestParams;
            Assert.True(parameters.GetUserAccountInfo);
            Assert.True(parameters.GetTitleData);
            // GetUserInventory was never set on the action, so it stays false and only the flags
            // that were set are turned on.
            Assert.False(parameters.GetUserInventory);
            Assert.Equal(new[] { "motd" }, parameters.TitleDataKeys);
            // UserDataKeys was never given, yet it must be an empty array: Assert.Empty throws on
            // null.
            Assert.Empty(parameters.UserDataKeys);
            Assert.True(action.Finished);
        }

        /// <summary>
        /// This is the shared login scenario. The reply handler asserts every field the action must
        /// forward, including the very same params instance that was taken out of the wrapper. It
        /// then returns a result whose fields must reach the FSM variables. newlyCreated only
        /// decides which event is expected, and the caller inspects the returned action's
        /// Fsm.EventsSent.
        /// </summary>
        static PVUEActionsClientLoginWithCustomID Login(bool newlyCreated)
        {
            var parameters = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams>();
            parameters.getPlayerCombinedInfoRequestParams = new GetPlayerCombinedInfoRequestParams { GetUserAccountInfo = true };
            var payload = new GetPlayerCombinedInfoResultPayload();
            Service.Answers<LoginWithCustomIDRequest>("/Client/LoginWithCustomID", request =>
            {
                Assert.Equal("T1", request.TitleId);
                Assert.Equal("player-7", request.CustomId);
                Assert.True(request.CreateAccount);
                Assert.Same(parameters.getPlayerCombinedInfoRequestParams, request.InfoRequestParameters);
                return new LoginResult
                {
                    PlayFabId = "PF7", SessionTicket = "ticket-7", NewlyCreated = newlyCreated, InfoResultPayload = payload,
                    LastLoginTime = new DateTime(2026, 1, 2), SettingsForUser = new UserSettings { GatherDeviceInfo = true }
                };
            });
            var action = ActionHost.Ready(new PVUEActionsClientLoginWithCustomID());
            action.titleID.Value = "T1";
            action.customID.Value = "player-7";
            action.createAccount.Value = true;
            action.infoRequestParameters.Value = parameters;
            action.newAccount = new FsmEvent("new");
            action.existingAccount = new FsmEvent("existing");
            action.errorEvent = new FsmEvent("error");
            action.OnEnter();
            Assert.Equal("PF7", action.playFabID.Value);
            Assert.Equal("ticket-7", action.sessionTicket.Value);
            Assert.True(action.userSettingsGatherDeviceInfo.Value);
            // lastLoginTime is an FsmString, so the expected value is formatted with
            // DateTime.ToString under the same culture.
            Assert.Equal(new DateTime(2026, 1, 2).ToString(), action.lastLoginTime.Value);
            // The result payload is wrapped as well, and the wrapper must hold the exact instance
            // the reply carried.
            Assert.Same(payload, Assert.IsType<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>(action.infoResultPayload.Value).getPlayerCombinedInfoResultPayload);
            Assert.True(action.Finished);
            return action;
        }

        [Fact]
        public void LoginWithCustomIDSendsNewAccountForANewPlayer()
        {
            // With NewlyCreated true, only the newAccount event (named "new" here) may be sent.
            // ConvertAll maps the sent events to their names for the comparison.
            Assert.Equal(new[] { "new" }, Login(true).Fsm.EventsSent.ConvertAll(e => e.Name));
        }

        [Fact]
        public void LoginWithCustomIDSendsExistingAccountOtherwise()
        {
            // With NewlyCreated false, the existingAccount event is sent instead, and nothing
            // else.
            Assert.Equal(new[] { "existing" }, Login(false).Fsm.EventsSent.ConvertAll(e => e.Name));
        }

        [Fact]
        public void LoginWithCustomIDTakesTheDeviceIdWhenNoCustomIdIsSet()
        {
            // Records the CustomId that reaches the service so it can be compared after OnEnter.
            string sent = null;
            Service.Answers<LoginWithCustomIDRequest>("/Client/LoginWithCustomID", request =>
            {
                sent = request.CustomId;
                return new LoginResult { SettingsForUser = new UserSettings() };
            });
            var action = ActionHost.Ready(new PVUEActionsClientLoginWithCustomID());
            // Only the params wrapper is set. customID is left empty, which is the case under
            // test.
            action.infoRequestParameters.Value = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams>();
            action.OnEnter();
            // With no custom id, the action sends Unity's SystemInfo.deviceUniqueIdentifier and
            // writes the same value back into customID.
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, sent);
            Assert.Equal(sent, action.customID.Value);
        }

        [Fact]
        public void AFailedCallWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // The call fails with AccountNotFound. The action must write the error code's name
            // into error, send only errorEvent and leave Finished false.
            Service.Fails(PlayFabErrorCode.AccountNotFound);
            var action = ActionHost.Ready(new PVUEActionsClientLoginWithCustomID());
            action.customID.Value = "nobody";
            action.infoRequestParameters.Value = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams>();
            action.errorEvent = new FsmEvent("error");
            action.OnEnter();
            Assert.Equal("AccountNotFound", action.error.Value);
            Assert.Equal(new[] { "error" }, action.Fsm.EventsSent.ConvertAll(e => e.Name));
            Assert.False(action.Finished);
        }

        [Fact]
        public void GetCatalogItemsWrapsEachItem()
        {
            var items = new List<CatalogItem> { new CatalogItem { ItemId = "sword" }, new CatalogItem { ItemId = "shield" } };
            Service.Answers<GetCatalogItemsRequest>("/Client/GetCatalogItems", request =>
            {
                Assert.Equal("v2", request.CatalogVersion);
                return new GetCatalogItemsResult { Catalog = items };
            });
            var action = ActionHost.Ready(new PVUEActionsClientGetCatalogItems());
            action.catalogVersion.Value = "v2";
            action.OnEnter();
            // Each returned CatalogItem is wrapped in turn, and the wrapper array becomes the
            // FsmArray's Values.
            var catalog = Assert.IsType<WeltaLin.ClientModels.CatalogItem[]>(action.catalog.Values);
            // Unwrapping the array and comparing it with the list checks both the item count and
            // the order.
            Assert.Equal(items, Array.ConvertAll(catalog, w => w.catalogItem));
            Assert.True(action.Finished);
        }

        [Fact]
        public void GetPropertiesFromCatalogItemsIndexReadsTheItemAtIndex()
        {
            // Two hand-made wrappers whose fields all end in their index, so a read of the wrong
            // element would show. Only item 1 is tradable.
            var catalog = new WeltaLin.ClientModels.CatalogItem[2];
            for (int i = 0; i < 2; i++)
            {
                catalog[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CatalogItem>();
                catalog[i].catalogItem = new CatalogItem { ItemId = "item" + i, ItemClass = "class" + i, CatalogVersion = "v1", Tags = new List<string> { "tag" + i }, IsTradable = i == 1 };
            }
            var action = ActionHost.Ready(new PVUEActionsClientGetPropertiesFromCatalogItemsIndex());
            action.catalog.Values = catalog;
            action.index.Value = 1;
            action.OnEnter();
            Assert.Equal("item1", action.itemID.Value);
            Assert.Equal("class1", action.itemClass.Value);
            // Tags come back as an object array inside the FsmArray.
            Assert.Equal(new object[] { "tag1" }, action.tags.Values);
            Assert.True(action.isTradable.Value);
            Assert.True(action.Finished);
            // A second pass on the same action reads index 0 with Tags set to null. It must yield
            // an empty tags array rather than keep item 1's tag.
            catalog[0].catalogItem.Tags = null;
            action.index.Value = 0;
            action.OnEnter();
            Assert.Empty(action.tags.Values);
        }
    }
}
