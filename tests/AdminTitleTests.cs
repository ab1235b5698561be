/*
 * Drives each Admin PlayMaker action against a stubbed service and checks it from both ends. A
 * test sets the action's Fsm inputs and uses Answer to register a handler under the action's
 * "/Admin/" path; that handler asserts on the typed request and returns a canned result. The test
 * then runs the action and checks what it wrote back. Readers must wrap each returned model in the
 * matching WeltaLin.AdminModels wrapper while keeping the same instance, and writers must unwrap
 * wrappers back to those instances. Shared helpers fix one set of inputs and answers that several
 * actions reuse, and every test registers its answer before the action runs.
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
    /// xUnit builds a fresh instance of this class for each test, but every helper here is static
    /// and keeps no fields, so tests share nothing through the class itself.
    /// </summary>
    public class AdminTitleTests
    {
        // Shared steps: answer one Admin call after checking its request, run the action, wrap a model.

        static void Answer<TRequest>(string method, Action<TRequest> check, object result = null)
        {
            // The check runs first, so a failed assertion throws before any answer is returned. A
            // null result becomes a new EmptyResponse, so calls with no payload, such as
            // DeleteStore or RemoveServerBuild, still get a non-null answer.
            Service.Answers<TRequest>("/Admin/" + method, request => { check(request); return result ?? new EmptyResponse(); });
        }

        /// <summary>
        /// A new answer is built on each call, so no test sees a list another test changed. Its
        /// values differ from the BuildInputs values ("b2" against "b1", 4 against 3), so an output
        /// equal to "b2" can only have come from the answer and not from the inputs.
        /// </summary>
        static GetServerBuildInfoResult Build()
        {
            return new GetServerBuildInfoResult
            {
                BuildId = "b2", ActiveRegions = new List<Region> { Region.EUWest }, MaxGamesPerHost = 4, MinFreeGameSlots = 2,
                CommandLineTemplate = "-cmd", ExecutablePath = "srv.exe", Comment = "new", Timestamp = new DateTime(2026, 3, 4),
                TitleId = "T1", Status = GameBuildStatus.Available, ErrorMessage = "none"
            };
        }

        /// <summary>
        /// Checks the fields every build action writes from a Build() answer. Callers pass the
        /// matching output fields because the time output is named differently in Add, Modify and
        /// GetInfo.
        /// </summary>
        static void AssertBuild(FsmString id, FsmArray regions, FsmInt maxGames, FsmInt minFree, FsmString comment, FsmString time, FsmString title, FsmString status)
        {
            Assert.Equal("b2", id.Value);
            // The regions come back as W.Region wrappers, so ConvertAll pulls out each inner
            // region before the order-sensitive compare with the single EUWest value.
            Assert.Equal(new[] { Region.EUWest }, Array.ConvertAll(Assert.IsType<W.Region[]>(regions.Values), r => r.region));
            Assert.Equal(4, maxGames.Value);
            Assert.Equal(2, minFree.Value);
            Assert.Equal("new", comment.Value);
            // The action writes the answer's timestamp as DateTime.ToString(). Building the
            // expected text the same way makes the compare hold under whatever culture the test
            // runs in.
            Assert.Equal(new DateTime(2026, 3, 4).ToString(), time.Value);
            Assert.Equal("T1", title.Value);
            // The build status enum is written as its name, so Available arrives as the text
            // "Available".
            Assert.Equal("Available", status.Value);
        }

        /// <summary>
        /// Takes the request fields one by one because Add and Modify use different request types.
        /// The expected values are the ones BuildInputs sets.
        /// </summary>
        static void AssertBuildRequest(string buildId, List<Region> regions, int maxGames, int minFree, string command, string path, string comment)
        {
            Assert.Equal("b1", buildId);
            // Assert.Equal compares the List with the array element by element in order, so
            // exactly one USCentral entry passes.
            Assert.Equal(new[] { Region.USCentral }, regions);
            Assert.Equal(3, maxGames);
            Assert.Equal(1, minFree);
            Assert.Equal("-x", command);
            Assert.Equal("a.exe", path);
            Assert.Equal("c", comment);
        }

        /// <summary>
        /// The action is dynamic because Add and Modify are different types that share these field
        /// names. A renamed field fails only at run time, with a binder exception, not at compile
        /// time.
        /// </summary>
        static void BuildInputs(dynamic action)
        {
            action.buildID.Value = "b1";
            action.maxGamesPerHost.Value = 3;
            action.minFreeGameSlots.Value = 1;
            action.commandLineTemplate.Value = "-x";
            action.executablePath.Value = "a.exe";
            action.comment.Value = "c";
            // The region goes in wrapped as a W.Region. The request check in AssertBuildRequest
            // shows that the action unwraps it to the plain USCentral value.
            action.activeRegions.Values = new[] { Wrap<W.Region>(r => r.region = Region.USCentral) };
        }

        // Catalog and currencies

        [Fact]
        public void AddNewsSendsTheItemAndWritesItsId()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminAddNews());
            action.title.Value = "Hi";
            action.body.Value = "Text";
            // The timestamp input is text. The check below expects the action to parse it into a
            // DateTime for that day at midnight.
            action.timeStamp.Value = "2026-01-02";
            Answer<AddNewsRequest>("AddNews", r =>
            {
                Assert.Equal("Hi", r.Title);
                Assert.Equal("Text", r.Body);
                Assert.Equal(new DateTime(2026, 1, 2), r.Timestamp);
            }, new AddNewsResult { NewsId = "n1" });
            Runs(action);
            // The news id comes only from the answer ("n1"), so this proves the result is written
            // back into the action.
            Assert.Equal("n1", action.newsID.Value);
        }

        [Fact]
        public void AddVirtualCurrencyTypesSendsEachCurrency()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminAddVirtualCurrencyTypes());
            // virtualCurrencies is a plain array of the action's nested type, not an FsmArray, so
            // it is assigned directly and not through Values.
            action.virtualCurrencies = new[]
            {
                new PVUEActionsAdminAddVirtualCurrencyTypes.VirtualCurrencyTypes { currencyCode = "GC", displayName = "Gold", initialDeposit = 5, rechargeRate = 2, rechargeMax = 50 }
            };
            Answer<AddVirtualCurrencyTypesRequest>("AddVirtualCurrencyTypes", r =>
            {
                var data = Assert.Single(r.VirtualCurrencies);
                // The tuple compare checks all five fields at once and in order, so swapped
                // recharge rate and maximum would fail.
                Assert.Equal(("GC", "Gold", 5, 2, 50), (data.CurrencyCode, data.DisplayName, data.InitialDeposit, data.RechargeRate, data.RechargeMax));
            });
            Runs(action);
        }

        [Fact]
        public void ListVirtualCurrencyTypesWrapsEachCurrency()
        {
            var data = new VirtualCurrencyData { CurrencyCode = "GC" };
            Answer<ListVirtualCurrencyTypesRequest>("ListVirtualCurrencyTypes", r => { }, new ListVirtualCurrencyTypesResult { VirtualCurrencies = new List<VirtualCurrencyData> { data } });
            var action = ActionHost.Ready(new PVUEActionsAdminListVirtualCurrencyTypes());
            Runs(action);
            // Assert.Same shows that the wrapper holds the answer's own VirtualCurrencyData
            // instance, not a copy of it.
            Assert.Same(data, Assert.Single(Assert.IsType<W.VirtualCurrencyData[]>(action.virtualCurrencyDatas.Values)).virtualCurrencyData);
        }

        [Fact]
        public void RemoveVirtualCurrencyTypesSendsCopiesOfTheWrappedCurrencies()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminRemoveVirtualCurrencyTypes());
            action.virtualCurrencyDatas.Values = new[]
            {
                Wrap<W.VirtualCurrencyData>(w => w.virtualCurrencyData = new VirtualCurrencyData { CurrencyCode = "GC", DisplayName = "Gold", InitialDeposit = 5, RechargeRate = 2, RechargeMax = 50 })
            };
            Answer<RemoveVirtualCurrencyTypesRequest>("RemoveVirtualCurrencyTypes", r =>
            {
                var data = Assert.Single(r.VirtualCurrencies);
                // Only field values are compared here, so the check passes whether the request
                // carries the wrapped instance or a copy with equal fields.
                Assert.Equal(("GC", "Gold", 5, 2, 50), (data.CurrencyCode, data.DisplayName, data.InitialDeposit, data.RechargeRate, data.RechargeMax));
            });
            Runs(action);
        }

        [Fact]
        public void CheckLimitedEditionItemAvailabilityWritesTheAmount()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminCheckLimitedEditionItemAvailability());
            action.itemID.Value = "sword";
            action.catalogVersion.Value = "v1";
            Answer<CheckLimitedEditionItemAvailabilityRequest>("CheckLimitedEditionItemAvailability",
                r => Assert.Equal(("sword", "v1"), (r.ItemId, r.CatalogVersion)), new CheckLimitedEditionItemAvailabilityResult { Amount = 7 });
            Runs(action);
            Assert.Equal(7, action.amount.Value);
        }

        [Fact]
        public void IncrementLimitedEditionItemAvailabilitySendsTheAmount()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminIncrementLimitedEditionItemAvailability());
            action.itemID.Value = "sword";
            action.catalogVersion.Value = "v1";
            action.amount.Value = 3;
            Answer<IncrementLimitedEditionItemAvailabilityRequest>("IncrementLimitedEditionItemAvailability",
                r => Assert.Equal(("sword", "v1", 3), (r.ItemId, r.CatalogVersion, r.Amount)));
            Runs(action);
        }

        [Fact]
        public void GetCatalogItemsWrapsEachItem()
        {
            // An empty CatalogItem is enough because only its identity is checked after wrapping.
            var item = new CatalogItem();
            Answer<GetCatalogItemsRequest>("GetCatalogItems", r => Assert.Equal("v1", r.CatalogVersion), new GetCatalogItemsResult { Catalog = new List<CatalogItem> { item } });
            var action = ActionHost.Ready(new PVUEActionsAdminGetCatalogItems());
            action.catalogVersion.Value = "v1";
            Runs(action);
            Assert.Same(item, Assert.Single(Assert.IsType<W.CatalogItem[]>(action.catalog.Values)).catalogItem);
        }

        [Fact]
        public void GetStoreItemsWrapsEachItem()
        {
            var item = new StoreItem();
            // The store request must carry both ids. The answered list holds one item whose
            // identity is checked after the run.
            Answer<GetStoreItemsRequest>("GetStoreItems", r => Assert.Equal(("s1", "v1"), (r.StoreId, r.CatalogVersion)), new GetStoreItemsResult { Store = new List<StoreItem> { item } });
            var action = ActionHost.Ready(new PVUEActionsAdminGetStoreItems());
            action.storeID.Value = "s1";
            action.catalogVersion.Value = "v1";
            Runs(action);
            Assert.Same(item, Assert.Single(Assert.IsType<W.StoreItem[]>(action.store.Values)).storeItem);
        }

        [Fact]
        public void DeleteStoreSendsTheStore()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminDeleteStore());
            action.storeID.Value = "s1";
            action.catalogVersion.Value = "v1";
            Answer<DeleteStoreRequest>("DeleteStore", r => Assert.Equal(("s1", "v1"), (r.StoreId, r.CatalogVersion)));
            Runs(action);
        }

        [Fact]
        public void GetRandomResultTablesWritesKeysAndWrappedListings()
        {
            var listing = new RandomResultTableListing();
            // The answered dictionary has one entry so that the two parallel outputs can be
            // checked without depending on dictionary order.
            Answer<GetRandomResultTablesRequest>("GetRandomResultTables", r => Assert.Equal("v1", r.CatalogVersion),
                new GetRandomResultTablesResult { Tables = new Dictionary<string, RandomResultTableListing> { { "drops", listing } } });
            var action = ActionHost.Ready(new PVUEActionsAdminGetRandomResultTables());
            action.catalogVersion.Value = "v1";
            Runs(action);
            // The dictionary is split into parallel arrays, with keys in Tables_Keys and wrapped
            // listings in Tables_Values. Index i of each belongs to the same entry.
            Assert.Equal(new object[] { "drops" }, action.Tables_Keys.Values);
            Assert.Same(listing, Assert.Single(Assert.IsType<W.RandomResultTableListing[]>(action.Tables_Values.Values)).randomResultTableListing);
        }

        [Fact]
        public void UpdateRandomResultTablesUnwrapsTheTables()
        {
            var table = new RandomResultTable();
            var action = ActionHost.Ready(new PVUEActionsAdminUpdateRandomResultTables());
            action.catalogVersion.Value = "v1";
            action.tables.Values = new[] { Wrap<W.RandomResultTable>(w => w.randomResultTable = table) };
            // The table goes in wrapped, and Unwraps checks that the request carries that same
            // RandomResultTable instance.
            Unwraps<UpdateRandomResultTablesRequest>(action, "UpdateRandomResultTables", "v1", r => r.CatalogVersion, table, r => r.Tables);
        }

        // The catalog and store writers unwrap the wrappers the readers make

        static void Unwraps<TRequest>(FsmStateAction action, string method, string ids, Func<TRequest, string> sentIds, object inner, Func<TRequest, IEnumerable<object>> sent)
        {
            // ids is one string so that store writers can compare both ids at once, for example
            // StoreId "s1" and CatalogVersion "v1" joined as "s1/v1".
            Answer<TRequest>(method, r =>
            {
                Assert.Equal(ids, sentIds(r));
                // Assert.Single fails on zero or more than one element. Together with Assert.Same
                // it proves exactly one unwrapped item, the original instance, was sent.
                Assert.Same(inner, Assert.Single(sent(r)));
            });
            Runs(action);
        }

        [Fact]
        public void SetCatalogItemsUnwrapsTheItems()
        {
            var item = new CatalogItem();
            var action = ActionHost.Ready(new PVUEActionsAdminSetCatalogItems());
            action.CatalogVersion.Value = "v1";
            action.Catalog.Values = new[] { Wrap<W.CatalogItem>(w => w.catalogItem = item) };
            // Set and Update both send an UpdateCatalogItemsRequest. Only the method path passed
            // to Answer tells the two apart.
            Unwraps<UpdateCatalogItemsRequest>(action, "SetCatalogItems", "v1", r => r.CatalogVersion, item, r => r.Catalog);
        }

        [Fact]
        public void UpdateCatalogItemsUnwrapsTheItems()
        {
            var item = new CatalogItem();
            var action = ActionHost.Ready(new PVUEActionsAdminUpdateCatalogItems());
            action.catalogVersion.Value = "v1";
            action.catalog.Values = new[] { Wrap<W.CatalogItem>(w => w.catalogItem = item) };
            Unwraps<UpdateCatalogItemsRequest>(action, "UpdateCatalogItems", "v1", r => r.CatalogVersion, item, r => r.Catalog);
        }

        [Fact]
        public void SetStoreItemsUnwrapsTheItems()
        {
            var item = new StoreItem();
            var action = ActionHost.Ready(new PVUEActionsAdminSetStoreItems());
            action.storeID.Value = "s1";
            action.CatalogVersion.Value = "v1";
            action.store.Values = new[] { Wrap<W.StoreItem>(w => w.storeItem = item) };
            // The store writers likewise share UpdateStoreItemsRequest, and the joined ids expect
            // "s1/v1" from the two inputs.
            Unwraps<UpdateStoreItemsRequest>(action, "SetStoreItems", "s1/v1", r => r.StoreId + "/" + r.CatalogVersion, item, r => r.Store);
        }

        [Fact]
        public void UpdateStoreItemsUnwrapsTheItems()
        {
            var item = new StoreItem();
            var action = ActionHost.Ready(new PVUEActionsAdminUpdateStoreItems());
            action.storeID.Value = "s1";
            action.CatalogVersion.Value = "v1";
            action.store.Values = new[] { Wrap<W.StoreItem>(w => w.storeItem = item) };
            Unwraps<UpdateStoreItemsRequest>(action, "UpdateStoreItems", "s1/v1", r => r.StoreId + "/" + r.CatalogVersion, item, r => r.Store);
        }

        // Cloud Script

        [Fact]
        public void GetCloudScriptRevisionWritesTheRevisionAndItsFiles()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetCloudScriptRevision());
            action.revision.Value = 3;
            action.version.Value = 1;
            // Revision and Version are nullable ints on the request, so the expected tuple casts 3
            // and 1 to int? for the types to match.
            Answer<GetCloudScriptRevisionRequest>("GetCloudScriptRevision", r => Assert.Equal(((int?)3, (int?)1), (r.Revision, r.Version)), new GetCloudScriptRevisionResult
            {
                CreatedAt = new DateTime(2026, 5, 6), IsPublished = true, Revision = 4, Version = 2,
                Files = new List<CloudScriptFile> { new CloudScriptFile { Filename = "main.js", FileContents = "code" } }
            });
            Runs(action);
            // createdAt is an Fsm string, so the answer's DateTime arrives in its ToString() form.
            Assert.Equal(new DateTime(2026, 5, 6).ToString(), action.createdAt.Value);
            // The Files list is split into parallel arrays of names and contents, index by index.
            Assert.Equal(new object[] { "main.js" }, action.Files_FileNames.Values);
            Assert.Equal(new object[] { "code" }, action.Files_FileContents.Values);
            Assert.True(action.isPublished.Value);
            // The action writes the answered revision 4 into both its revision input and
            // revisionResult, so the input 3 is replaced after the run. The answered version 2 is
            // checked only through versionResult.
            Assert.Equal((4, 4, 2), (action.revision.Value, action.revisionResult.Value, action.versionResult.Value));
        }

        [Fact]
        public void GetCloudScriptVersionsWritesEachVersion()
        {
            Answer<GetCloudScriptVersionsRequest>("GetCloudScriptVersions", r => { }, new GetCloudScriptVersionsResult
            {
                Versions = new List<CloudScriptVersionStatus> { new CloudScriptVersionStatus { Version = 2, LatestRevision = 9, PublishedRevision = 8 } }
            });
            var action = ActionHost.Ready(new PVUEActionsAdminGetCloudScriptVersions());
            Runs(action);
            // Each version status is split into three parallel arrays. The ints are stored boxed,
            // so they are compared as object[].
            Assert.Equal(new object[] { 2 }, action.Versions_Version.Values);
            Assert.Equal(new object[] { 9 }, action.Versions_LatestRevision.Values);
            Assert.Equal(new object[] { 8 }, action.Versions_PublishedRevision.Values);
        }

        [Fact]
        public void UpdateCloudScriptSendsTheFilesAndWritesTheNewRevision()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminUpdateCloudScript());
            action.developerPlayFabId.Value = "dev";
            // Names and contents are parallel arrays, and the check below expects element i of
            // each to be joined into one CloudScriptFile.
            action.Files_FileNames.Values = new[] { "main.js" };
            action.Files_FileContents.Values = new[] { "code" };
            action.publish.Value = true;
            Answer<UpdateCloudScriptRequest>("UpdateCloudScript", r =>
            {
                Assert.Equal(("dev", true), (r.DeveloperPlayFabId, r.Publish));
                var file = Assert.Single(r.Files);
                Assert.Equal(("main.js", "code"), (file.Filename, file.FileContents));
            }, new UpdateCloudScriptResult { Revision = 5, Version = 2 });
            Runs(action);
            // The new revision 5 and version 2 come from the answer and are written into the
            // action's revision and version fields.
            Assert.Equal((5, 2), (action.revision.Value, action.version.Value));
        }

        [Fact]
        public void SetPublishedRevisionSendsTheRevision()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetPublishedRevision());
            action.revision.Value = 5;
            action.version.Value = 2;
            // Revision and version are sent as given, as one tuple of 5 and 2.
            Answer<SetPublishedRevisionRequest>("SetPublishedRevision", r => Assert.Equal((5, 2), (r.Revision, r.Version)));
            Runs(action);
        }

        // Tasks: the task actions build the task's name identifier from its id and name

        static T Task<T>(T action) where T : FsmStateAction
        {
            // The action is dynamic because each task action is its own type with the same
            // Identifier_Id and Identifier_Name fields. Returning it as T lets the caller keep the
            // concrete type to read its outputs.
            dynamic task = action;
            task.Identifier_Id.Value = "task-1";
            task.Identifier_Name.Value = "nightly";
            return action;
        }

        static void AssertTask(NameIdentifier identifier)
        {
            // The two flat fields set by Task must arrive as one NameIdentifier with id "task-1"
            // and name "nightly".
            Assert.Equal(("task-1", "nightly"), (identifier.Id, identifier.Name));
        }

        [Fact]
        public void RunTaskSendsTheTaskAndWritesTheInstanceId()
        {
            var action = Task(ActionHost.Ready(new PVUEActionsAdminRunTask()));
            Answer<RunTaskRequest>("RunTask", r => AssertTask(r.Identifier), new RunTaskResult { TaskInstanceId = "i1" });
            Runs(action);
            // The task instance id is written from the answer, not from any input.
            Assert.Equal("i1", action.taskInstanceId.Value);
        }

        [Fact]
        public void GetTasksSendsTheTaskAndWrapsEachTask()
        {
            var task = new ScheduledTask();
            var action = Task(ActionHost.Ready(new PVUEActionsAdminGetTasks()));
            Answer<GetTasksRequest>("GetTasks", r => AssertTask(r.Identifier), new GetTasksResult { Tasks = new List<ScheduledTask> { task } });
            Runs(action);
            // Each ScheduledTask in the answer is wrapped, and Assert.Same checks that the wrapper
            // holds the original instance.
            Assert.Same(task, Assert.Single(Assert.IsType<W.ScheduledTask[]>(action.tasks.Values)).scheduledTask);
        }

        [Fact]
        public void DeleteTaskSendsTheTask()
        {
            var action = Task(ActionHost.Ready(new PVUEActionsAdminDeleteTask()));
            Answer<DeleteTaskRequest>("DeleteTask", r => AssertTask(r.Identifier));
            Runs(action);
        }

        [Fact]
        public void UpdateTaskSendsTheTaskAndTheParameterObject()
        {
            // A bare UnityEngine.Object works as the parameter because the check only asks that
            // the same reference reach the request.
            var parameter = new UnityEngine.Object();
            var action = Task(ActionHost.Ready(new PVUEActionsAdminUpdateTask()));
            // isActive is a plain bool field, not an Fsm variable, so it is set directly.
            action.isActive = true;
            // The new name "nightly2" differs from the identifier's name, so the check can tell
            // the rename apart from the task being looked up.
            action.name.Value = "nightly2";
            action.parameter.Value = parameter;
            action.description.Value = "d";
            action.schedule.Value = "0 * * * *";
            Answer<UpdateTaskRequest>("UpdateTask", r =>
            {
                AssertTask(r.Identifier);
                Assert.Same(parameter, r.Parameter);
                // The test never sets Type, yet the request must carry
                // ScheduledTaskType.CloudScript, so the action fills it in itself.
                Assert.Equal((true, "nightly2", "d", "0 * * * *", ScheduledTaskType.CloudScript), (r.IsActive, r.Name, r.Description, r.Schedule, r.Type));
            });
            Runs(action);
        }

        [Fact]
        public void CreateCloudScriptTaskSendsTheTaskAndWritesItsId()
        {
            var argument = new UnityEngine.Object();
            var action = ActionHost.Ready(new PVUEActionsAdminCreateCloudScriptTask());
            action.isActive = true;
            action.name.Value = "nightly";
            // Argument and FunctionName are flat action fields. The check below expects them
            // combined into the request's Parameter object.
            action.Parameter_Argument.Value = argument;
            action.Parameter_FunctionName.Value = "run";
            action.description.Value = "d";
            action.schedule.Value = "0 0 * * *";
            Answer<CreateCloudScriptTaskRequest>("CreateCloudScriptTask", r =>
            {
                Assert.Equal((true, "nightly", "d", "0 0 * * *"), (r.IsActive, r.Name, r.Description, r.Schedule));
                Assert.Same(argument, r.Parameter.Argument);
                Assert.Equal("run", r.Parameter.FunctionName);
            }, new CreateCloudScriptTaskResult { TaskId = "task-1" });
            Runs(action);
            Assert.Equal("task-1", action.taskId.Value);
        }

        [Fact]
        public void GetCloudScriptTaskInstanceWritesTheParameterAndWrapsTheSummary()
        {
            // The argument is a PlayFab.Json.JsonObject. The action must hand it back wrapped in a
            // WeltaLin.JsonObject that holds the same instance.
            var argument = new PlayFab.Json.JsonObject { { "level", 3 } };
            var summary = new CloudScriptTaskSummary();
            Answer<GetTaskInstanceRequest>("GetCloudScriptTaskInstance", r => Assert.Equal("i1", r.TaskInstanceId), new GetCloudScriptTaskInstanceResult
            {
                Parameter = new CloudScriptTaskParameter { Argument = argument, FunctionName = "run" }, Summary = summary
            });
            var action = ActionHost.Ready(new PVUEActionsAdminGetCloudScriptTaskInstance());
            action.taskInstanceId.Value = "i1";
            Runs(action);
            Assert.Same(argument, Assert.IsType<WeltaLin.JsonObject>(action.Parameter_Argument.Value).jsonObject);
            Assert.Equal("run", action.Parameter_FunctionName.Value);
            // The summary is wrapped in a W.CloudScriptTaskSummary, and Assert.Same checks that no
            // copy was made.
            Assert.Same(summary, Assert.IsType<W.CloudScriptTaskSummary>(action.summary.Value).cloudScriptTaskSummary);
        }

        [Fact]
        public void GetTaskInstancesSendsTheFiltersAndWrapsEachSummary()
        {
            var summary = new TaskInstanceBasicSummary();
            var action = ActionHost.Ready(new PVUEActionsAdminGetTaskInstances());
            // The summaries array the editor leaves is of the wrapper type the action stores.
            Assert.IsType<W.TaskInstanceBasicSummary[]>(action.summaries.Values);
            // hour 2 with PM must become 14 in the request, so the from value is expected as
            // 14:05:06 on the picked day.
            action.startedAtRangeFrom = new PVUEActionsAdminGetTaskInstances.DateTimePick { year = 2026, month = 3, day = 4, hour = 2, minute = 5, second = 6, timeOfDay = PVUEActionsAdminGetTaskInstances.DateTimePick.TimeOfDay.PM };
            // timeOfDay is left at its default here, and the check below expects hour 1 to pass
            // through unchanged with minutes and seconds at zero.
            action.startedAtRangeTo = new PVUEActionsAdminGetTaskInstances.DateTimePick { year = 2026, month = 3, day = 5, hour = 1 };
            // The status filter is an Fsm enum, and the request must carry the same Failed value.
            action.statusFilter.Value = TaskInstanceStatus.Failed;
            // These flat id and name fields must be combined into the request's TaskIdentifier,
            // which AssertTask checks.
            action.TaskIdentifier_Id.Value = "task-1";
            action.TaskIdentifier_Name.Value = "nightly";
            Answer<GetTaskInstancesRequest>("GetTaskInstances", r =>
            {
                Assert.Equal(new DateTime(2026, 3, 4, 14, 5, 6), r.StartedAtRangeFrom);
                Assert.Equal(new DateTime(2026, 3, 5, 1, 0, 0), r.StartedAtRangeTo);
                Assert.Equal(TaskInstanceStatus.Failed, r.StatusFilter);
                AssertTask(r.TaskIdentifier);
            }, new GetTaskInstancesResult { Summaries = new List<TaskInstanceBasicSummary> { summary } });
            Runs(action);
            // After the run the same summaries field holds one wrapper, and that wrapper holds the
            // answered summary.
            Assert.Same(summary, Assert.Single(Assert.IsType<W.TaskInstanceBasicSummary[]>(action.summaries.Values)).taskInstanceBasicSummary);
        }

        [Fact]
        public void AbortTaskInstanceSendsTheInstance()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminAbortTaskInstance());
            action.taskInstanceId.Value = "i1";
            // Only the instance id is sent, and the answer carries no payload, so Answer returns
            // an EmptyResponse.
            Answer<AbortTaskInstanceRequest>("AbortTaskInstance", r => Assert.Equal("i1", r.TaskInstanceId));
            Runs(action);
        }

        // Server builds

        [Fact]
        public void AddServerBuildSendsTheBuildAndWritesTheAnswer()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminAddServerBuild());
            BuildInputs(action);
            // The request check uses the BuildInputs values and the answer is Build(), so every
            // output checked after the run must have come from the answer.
            Answer<AddServerBuildRequest>("AddServerBuild",
                r => AssertBuildRequest(r.BuildId, r.ActiveRegions, r.MaxGamesPerHost, r.MinFreeGameSlots, r.CommandLineTemplate, r.ExecutablePath, r.Comment), Build());
            Runs(action);
            // AddServerBuild writes the answered time into timeStamp. ModifyServerBuild uses
            // timeStamp as an input, which is why its time output is theTimeStamp instead.
            AssertBuild(action.theBuildID, action.theActiveRegions, action.theMaxGamesPerHost, action.theMinFreeGameSlots, action.theComment, action.timeStamp, action.titleID, action.gameBuildStatus);
            // The command line and executable path are checked here because AssertBuild does not
            // cover them.
            Assert.Equal(("-cmd", "srv.exe"), (action.theCommandLineTemplate.Value, action.theExecutablePath.Value));
        }

        [Fact]
        public void ModifyServerBuildSendsTheBuildAndWritesTheAnswer()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminModifyServerBuild());
            BuildInputs(action);
            // Modify takes its timestamp as text, and the request check expects it parsed to a
            // DateTime for that day.
            action.timeStamp.Value = "2026-01-02";
            Answer<ModifyServerBuildRequest>("ModifyServerBuild", r =>
            {
                AssertBuildRequest(r.BuildId, r.ActiveRegions, r.MaxGamesPerHost, r.MinFreeGameSlots, r.CommandLineTemplate, r.ExecutablePath, r.Comment);
                Assert.Equal(new DateTime(2026, 1, 2), r.Timestamp);
            }, Build());
            Runs(action);
            AssertBuild(action.theBuildID, action.theActiveRegions, action.theMaxGamesPerHost, action.theMinFreeGameSlots, action.theComment, action.theTimeStamp, action.titleID, action.gameBuildStatus);
            Assert.Equal(("-cmd", "srv.exe"), (action.theCommandLineTemplate.Value, action.theExecutablePath.Value));
        }

        [Fact]
        public void GetServerBuildInfoWritesTheBuildAndItsErrorMessage()
        {
            // GetServerBuildInfo reuses the Build() answer. Besides the shared fields it also
            // writes the answer's error message.
            Answer<GetServerBuildInfoRequest>("GetServerBuildInfo", r => Assert.Equal("b2", r.BuildId), Build());
            var action = ActionHost.Ready(new PVUEActionsAdminGetServerBuildInfo());
            action.buildID.Value = "b2";
            Runs(action);
            AssertBuild(action.theBuildID, action.theActiveRegions, action.theMaxGamesPerHost, action.theMinFreeGameSlots, action.theComment, action.timeStamp, action.titleID, action.gameBuildStatus);
            Assert.Equal("none", action.errorMessage.Value);
        }

        [Fact]
        public void ListServerBuildsWrapsEachBuild()
        {
            var build = Build();
            Answer<ListBuildsRequest>("ListServerBuilds", r => { }, new ListBuildsResult { Builds = new List<GetServerBuildInfoResult> { build } });
            var action = ActionHost.Ready(new PVUEActionsAdminListServerBuilds());
            Runs(action);
            // The build list is wrapped one by one, and the wrapper must keep the very answer
            // object built above.
            Assert.Same(build, Assert.Single(Assert.IsType<W.GetServerBuildInfoResult[]>(action.builds.Values)).getServerBuildInfoResult);
        }

        [Fact]
        public void GetServerBuildUploadURLWritesTheUrl()
        {
            // The answered URL is written back unchanged to the url output.
            Answer<GetServerBuildUploadURLRequest>("GetServerBuildUploadUrl", r => Assert.Equal("b1", r.BuildId), new GetServerBuildUploadURLResult { URL = "https://up/b1" });
            var action = ActionHost.Ready(new PVUEActionsAdminGetServerBuildUploadURL());
            action.buildID.Value = "b1";
            Runs(action);
            Assert.Equal("https://up/b1", action.url.Value);
        }

        [Fact]
        public void RemoveServerBuildSendsTheBuild()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminRemoveServerBuild());
            action.buildID.Value = "b1";
            Answer<RemoveServerBuildRequest>("RemoveServerBuild", r => Assert.Equal("b1", r.BuildId));
            Runs(action);
        }

        // Content, reports and the title

        [Fact]
        public void GetContentListWritesTheCountsAndWrapsEachContent()
        {
            var content = new ContentInfo();
            // The item count 1 and total size 2048 are answer values and must be written into the
            // action's two Fsm ints.
            Answer<GetContentListRequest>("GetContentList", r => Assert.Equal("img/", r.Prefix),
                new GetContentListResult { ItemCount = 1, TotalSize = 2048, Contents = new List<ContentInfo> { content } });
            var action = ActionHost.Ready(new PVUEActionsAdminGetContentList());
            action.prefix.Value = "img/";
            Runs(action);
            Assert.Equal((1, 2048), (action.itemCount.Value, action.totalSize.Value));
            Assert.Same(content, Assert.Single(Assert.IsType<W.ContentInfo[]>(action.contents.Values)).contentInfo);
        }

        [Fact]
        public void GetContentUploadURLWritesTheUrl()
        {
            // The key and content type are sent as one pair. The answered URL is checked after the
            // run.
            Answer<GetContentUploadUrlRequest>("GetContentUploadUrl", r => Assert.Equal(("img/a.png", "image/png"), (r.Key, r.ContentType)), new GetContentUploadUrlResult { URL = "https://up/a" });
            var action = ActionHost.Ready(new PVUEActionsAdminGetContentUploadURL());
            action.key.Value = "img/a.png";
            action.contentType.Value = "image/png";
            Runs(action);
            Assert.Equal("https://up/a", action.url.Value);
        }

        [Fact]
        public void DeleteContentSendsTheKey()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminDeleteContent());
            action.key.Value = "img/a.png";
            Answer<DeleteContentRequest>("DeleteContent", r => Assert.Equal("img/a.png", r.Key));
            Runs(action);
        }

        [Fact]
        public void GetDataReportWritesTheDownloadUrl()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminGetDataReport());
            action.reportName.Value = "daily";
            action.year.Value = 2026;
            action.month.Value = 3;
            action.day.Value = 4;
            // Report name, year, month and day are sent as given, and only the download URL is
            // read back.
            Answer<GetDataReportRequest>("GetDataReport", r => Assert.Equal(("daily", 2026, 3, 4), (r.ReportName, r.Year, r.Month, r.Day)), new GetDataReportResult { DownloadUrl = "https://r/1" });
            Runs(action);
            Assert.Equal("https://r/1", action.downloadURL.Value);
        }

        [Fact]
        public void DeleteTitleSendsTheRequest()
        {
            // DeleteTitle has no inputs, so the check accepts any request and the call gets an
            // EmptyResponse.
            Answer<DeleteTitleRequest>("DeleteTitle", r => { });
            Runs(ActionHost.Ready(new PVUEActionsAdminDeleteTitle()));
        }

        [Fact]
        public void SetupPushNotificationSendsThePlatformSetup()
        {
            var action = ActionHost.Ready(new PVUEActionsAdminSetupPushNotification());
            action.name.Value = "app";
            action.platform.Value = PushSetupPlatform.GCM;
            action.key.Value = "k";
            action.credential.Value = "cred";
            action.overwriteOldARN.Value = true;
            // Every setup field, including the platform enum and the overwrite flag, must reach
            // the request unchanged.
            Answer<SetupPushNotificationRequest>("SetupPushNotification",
                r => Assert.Equal(("app", PushSetupPlatform.GCM, "k", "cred", true), (r.Name, r.Platform, r.Key, r.Credential, r.OverwriteOldARN)));
            Runs(action);
        }

        // Title and publisher data

        static void ReadsData<TRequest>(FsmStateAction action, string method, Func<TRequest, List<string>> sentKeys, object result)
        {
            // The three data readers are different types with the same Keys, Data_Keys and
            // Data_Values fields, so they are reached through dynamic. The answered dictionary
            // must come back split into parallel key and value arrays.
            dynamic fields = action;
            fields.Keys.Values = new[] { "motd" };
            Answer<TRequest>(method, r => Assert.Equal(new[] { "motd" }, sentKeys(r)), result);
            Runs(action);
            // Casting to object[] keeps the Assert.Equal call resolved at compile time. Without
            // it, the dynamic argument would make the overload be chosen at run time.
            Assert.Equal(new object[] { "motd" }, (object[])fields.Data_Keys.Values);
            Assert.Equal(new object[] { "hello" }, (object[])fields.Data_Values.Values);
        }

        static void WritesKeyAndValue<TRequest>(FsmStateAction action, string method, Func<TRequest, (string, string)> sent)
        {
            // The writers share the key and value field names. Each sends a single pair, which the
            // caller reads from its own request type.
            dynamic fields = action;
            fields.key.Value = "motd";
            fields.value.Value = "hello";
            Answer<TRequest>(method, r => Assert.Equal(("motd", "hello"), sent(r)));
            Runs(action);
        }

        /// <summary>
        /// A new dictionary per call keeps the readers' answers independent of one another.
        /// </summary>
        static Dictionary<string, string> Data()
        {
            return new Dictionary<string, string> { { "motd", "hello" } };
        }

        [Fact]
        public void GetTitleDataWritesKeysAndValues()
        {
            ReadsData<GetTitleDataRequest>(ActionHost.Ready(new PVUEActionsAdminGetTitleData()), "GetTitleData", r => r.Keys, new GetTitleDataResult { Data = Data() });
        }

        [Fact]
        public void GetTitleInternalDataWritesKeysAndValues()
        {
            // Internal title data uses the same GetTitleDataRequest and result types as public
            // title data. Only the method path differs.
            ReadsData<GetTitleDataRequest>(ActionHost.Ready(new PVUEActionsAdminGetTitleInternalData()), "GetTitleInternalData", r => r.Keys, new GetTitleDataResult { Data = Data() });
        }

        [Fact]
        public void GetPublisherDataWritesKeysAndValues()
        {
            ReadsData<GetPublisherDataRequest>(ActionHost.Ready(new PVUEActionsAdminGetPublisherData()), "GetPublisherData", r => r.Keys, new GetPublisherDataResult { Data = Data() });
        }

        [Fact]
        public void SetTitleDataSendsTheKeyAndValue()
        {
            WritesKeyAndValue<SetTitleDataRequest>(ActionHost.Ready(new PVUEActionsAdminSetTitleData()), "SetTitleData", r => (r.Key, r.Value));
        }

        [Fact]
        public void SetTitleInternalDataSendsTheKeyAndValue()
        {
            // SetTitleInternalData likewise reuses SetTitleDataRequest, told apart only by its
            // path.
            WritesKeyAndValue<SetTitleDataRequest>(ActionHost.Ready(new PVUEActionsAdminSetTitleInternalData()), "SetTitleInternalData", r => (r.Key, r.Value));
        }

        [Fact]
        public void SetPublisherDataSendsTheKeyAndValue()
        {
            WritesKeyAndValue<SetPublisherDataRequest>(ActionHost.Ready(new PVUEActionsAdminSetPublisherData()), "SetPublisherData", r => (r.Key, r.Value));
        }

        // Policy

        [Fact]
        public void GetPolicyWritesTheNameAndWrapsEachStatement()
        {
            var statement = new PermissionStatement();
            // The policy name is both sent and answered. The action writes the answered name to a
            // separate policyNameResult output.
            Answer<GetPolicyRequest>("GetPolicy", r => Assert.Equal("ApiPolicy", r.PolicyName),
                new GetPolicyResponse { PolicyName = "ApiPolicy", Statements = new List<PermissionStatement> { statement } });
            var action = ActionHost.Ready(new PVUEActionsAdminGetPolicy());
            action.policyName.Value = "ApiPolicy";
            Runs(action);
            Assert.Equal("ApiPolicy", action.policyNameResult.Value);
            Assert.Same(statement, Assert.Single(Assert.IsType<W.PermissionStatement[]>(action.statements.Values)).permissionStatement);
        }

        [Fact]
        public void UpdatePolicyUnwrapsTheStatementsAndWrapsTheAnswer()
        {
            // Two distinct instances let the test tell the statement it sent from the statement it
            // got back.
            PermissionStatement sent = new PermissionStatement(), answered = new PermissionStatement();
            var action = ActionHost.Ready(new PVUEActionsAdminUpdatePolicy());
            // overwritePolicy is a plain bool field and is set directly, not through Value.
            action.overwritePolicy = true;
            action.policyName.Value = "ApiPolicy";
            action.statements.Values = new[] { Wrap<W.PermissionStatement>(w => w.permissionStatement = sent) };
            Answer<UpdatePolicyRequest>("UpdatePolicy", r =>
            {
                Assert.Equal((true, "ApiPolicy"), (r.OverwritePolicy, r.PolicyName));
                Assert.Same(sent, Assert.Single(r.Statements));
            }, new UpdatePolicyResponse { PolicyName = "ApiPolicy2", Statements = new List<PermissionStatement> { answered } });
            Runs(action);
            // The answered name "ApiPolicy2" differs from the input, so this output must come from
            // the answer.
            Assert.Equal("ApiPolicy2", action.policyNameResult.Value);
            // The answered statements are wrapped into statementsResult, separate from the
            // statements input that was unwrapped for the request.
            Assert.Same(answered, Assert.Single(Assert.IsType<W.PermissionStatement[]>(action.statementsResult.Values)).permissionStatement);
        }

        // A failed call: the error is written, errorEvent sent, and the state does not finish (these
        // four once finished right after sending the request).

        [Theory]
        [InlineData(typeof(PVUEActionsAdminAddNews))]
        [InlineData(typeof(PVUEActionsAdminAddVirtualCurrencyTypes))]
        [InlineData(typeof(PVUEActionsAdminListVirtualCurrencyTypes))]
        [InlineData(typeof(PVUEActionsAdminRemoveVirtualCurrencyTypes))]
        public void AFailedCallWritesTheErrorAndSendsErrorEventWithoutFinishing(Type type)
        {
            // Puts the stub into failure mode, so the call returns InvalidParams instead of an
            // answer.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            // Activator uses each type's parameterless constructor, so one test body covers all
            // four actions.
            FsmStateAction action = ActionHost.Ready((FsmStateAction)Activator.CreateInstance(type));
            dynamic fields = action;
            // errorEvent is assigned through dynamic because the four actions share the field name
            // but no common declared type.
            fields.errorEvent = new FsmEvent("error");
            // OnEnter is called directly, so the checks below see the state as it stands right
            // after the failed call returns.
            action.OnEnter();
            // The error output holds the error code's name, "InvalidParams".
            Assert.Equal("InvalidParams", (string)fields.error.Value);
            // Exactly one event, named "error", must have been sent, so no success event may
            // follow the error.
            Assert.Equal(new[] { "error" }, action.Fsm.EventsSent.ConvertAll(e => e.Name));
            Assert.False(action.Finished);
        }
    }
}
