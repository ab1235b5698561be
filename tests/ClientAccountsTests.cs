/*
 * Exercises PlayMaker actions that wrap PlayFab client account calls, with one test per action or
 * case. Each test builds an action through Ready, fills its inputs, then passes Run a request
 * path, a check on the request the action builds, and a canned answer. Run registers that answer
 * with Service before calling OnEnter and asserts Finished right after, so the answer must reach
 * the action inside OnEnter. Call and Login then compare the action's outputs and sent events with
 * the answer, and Lookup does the same for the id-mapping calls. The last test makes Service fail
 * so the error path can be checked.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using W = WeltaLin.ClientModels;

namespace Actions.Tests
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test, but the two static fields below are
    /// shared by every test and are only read, never replaced.
    /// </summary>
    public class ClientAccountsTests
    {
        /// <summary>
        /// A fixed time makes the lastLoginTime output deterministic: Login compares it with
        /// When.ToString(), so the action must format it the same way, in the current culture.
        /// </summary>
        static readonly DateTime When = new DateTime(2026, 3, 4);
        /// <summary>
        /// One shared payload instance, so tests can use Assert.Same to prove the action hands on
        /// the answer's payload object inside its wrapper rather than building a new one.
        /// </summary>
        static readonly GetPlayerCombinedInfoResultPayload Payload = new GetPlayerCombinedInfoResultPayload();

        /// <summary>Readies the action as the editor does and gives each of its events a name, the field's.</summary>
        static T Ready<T>(T action) where T : FsmStateAction
        {
            ActionHost.Ready(action);
            // GetFields with no binding flags returns only public fields, so only public FsmEvent
            // fields get named. Each gets its own event named after the field, so Events can
            // report which one fired; for example, a field errorEvent sends an event named
            // "errorEvent".
            foreach (var field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(FsmEvent))
                {
                    field.SetValue(action, new FsmEvent(field.Name));
                }
            }
            return action;
        }

        static object Field(object action, string name)
        {
            // The null-conditional returns null for a field the action does not have instead of
            // throwing. Login relies on this to skip outputs that only some login actions declare.
            return action.GetType().GetField(name)?.GetValue(action);
        }

        static List<string> Events(FsmStateAction action)
        {
            // Turns the sent events into their names, in the order they were sent. Because Ready
            // named each event after its field, these are field names.
            return action.Fsm.EventsSent.ConvertAll(e => e.Name);
        }

        static W.GetPlayerCombinedInfoRequestParams Params()
        {
            // The wrapper is a ScriptableObject holding a fresh PlayFab request-parameters object.
            // Tests compare that inner object with Assert.Same to prove the action unwraps it and
            // sends it as is.
            var wrapper = ScriptableObject.CreateInstance<W.GetPlayerCombinedInfoRequestParams>();
            wrapper.getPlayerCombinedInfoRequestParams = new GetPlayerCombinedInfoRequestParams();
            return wrapper;
        }

        static W.GenericServiceId GenericId()
        {
            // Same pattern as Params: a ScriptableObject wrapper around a new GenericServiceId,
            // whose inner reference the tests match by identity in the request.
            var wrapper = ScriptableObject.CreateInstance<W.GenericServiceId>();
            wrapper.genericServiceId = new GenericServiceId();
            return wrapper;
        }

        /// <summary>Plays the service for one call, runs the action and checks that it finished.</summary>
        static void Run<TRequest>(FsmStateAction action, string path, Action<TRequest> check, object answer)
        {
            // The check runs on the request the action built before the answer is returned. It may
            // be null when a test does not inspect the request. The handler must be registered
            // before OnEnter, because the call is made from OnEnter.
            Service.Answers<TRequest>(path, request =>
            {
                check?.Invoke(request);
                return answer;
            });
            action.OnEnter();
            // Asserting Finished directly after OnEnter requires the success answer to be handled
            // before OnEnter returns. A failed call leaves Finished false, as the last test shows.
            Assert.True(action.Finished);
        }

        /// <summary>Runs an action that sends no event on success.</summary>
        static void Call<TRequest>(FsmStateAction action, string path, Action<TRequest> check, object answer)
        {
            Run(action, path, check, answer);
            // On top of Run, a successful call must send no event at all, so an action that
            // wrongly fires its error or another event fails here.
            Assert.Empty(action.Fsm.EventsSent);
        }

        /// <summary>
        /// Runs a login or register action with title id T9 and checks the outputs it has against
        /// the answer: the ids, the user settings, the last login time, the payload and the event.
        /// </summary>
        static void Login<TRequest>(FsmStateAction action, string path, bool created, Action<TRequest> check, object answer = null)
        {
            ((FsmString)Field(action, "titleID")).Value = "T9";
            // Only some login actions have this input. Setting it to true makes the later
            // assertion that it is false meaningful, because only the answer's GatherDeviceInfo =
            // false can have overwritten it.
            if (Field(action, "userSettingsGatherDeviceInfo") is FsmBool gather)
            {
                gather.Value = true;
            }
            // Register actions return a different result type and pass their own answer. Otherwise
            // a LoginResult is built whose NewlyCreated follows the created argument, so one
            // helper covers both the new and the existing account paths.
            Run(action, path, check, answer ?? new LoginResult
            {
                PlayFabId = "PF1", SessionTicket = "ticket", NewlyCreated = created, LastLoginTime = When, InfoResultPayload = Payload,
                SettingsForUser = new UserSettings { GatherDeviceInfo = false, NeedsAttribution = true }
            });
            // PlayFabSettings.TitleId is static library state, so this checks that the action
            // wrote its titleID input into the shared settings before calling.
            Assert.Equal("T9", PlayFabSettings.TitleId);
            // The ids are read through Field by name, so any action under test must have public
            // playFabId and sessionTicket fields of type FsmString, or the cast throws.
            Assert.Equal("PF1", ((FsmString)Field(action, "playFabId")).Value);
            Assert.Equal("ticket", ((FsmString)Field(action, "sessionTicket")).Value);
            if (Field(action, "lastLoginTime") is FsmString time)
            {
                Assert.Equal(When.ToString(), time.Value);
            }
            if (Field(action, "userSettingsGatherDeviceInfo") is FsmBool gathered)
            {
                Assert.False(gathered.Value);
            }
            // Actions name this output either userSettingsNeedsAttribution or settingsForUser. The
            // ?? takes whichever exists, and if neither does, the cast of null to FsmBool yields
            // null and the test fails on .Value.
            Assert.True(((FsmBool)(Field(action, "userSettingsNeedsAttribution") ?? Field(action, "settingsForUser"))).Value);
            // Optional output: when present it must mirror the answer's NewlyCreated, which equals
            // the created argument for the default answer.
            if (Field(action, "newlyCreated") is FsmBool newlyCreated)
            {
                Assert.Equal(created, newlyCreated.Value);
            }
            // The payload output holds a wrapper, and the inner object must be the very Payload
            // instance from the answer.
            if (Field(action, "infoResultPayload") is FsmObject payload)
            {
                Assert.Same(Payload, Assert.IsType<W.GetPlayerCombinedInfoResultPayload>(payload.Value).getPlayerCombinedInfoResultPayload);
            }
            // Actions without a newAccount field must send no event. Otherwise exactly one event
            // is expected; for example, with created true the list must be ["newAccount"], and
            // with false it must be ["existingAccount"], named after the field that Ready named.
            Assert.Equal(Field(action, "newAccount") == null ? new string[0] : new[] { created ? "newAccount" : "existingAccount" }, Events(action));
        }

        // Client API actions that fill a request and finish

        [Fact]
        public void AddGenericID()
        {
            // Add and remove tests pass the wrapper in and require the inner GenericServiceId, by
            // reference, on the request.
            var action = Ready(new PVUEActionsClientAddGenericID());
            var id = GenericId();
            action.genericId.Value = id;
            Call<AddGenericIDRequest>(action, "/Client/AddGenericID", r => Assert.Same(id.genericServiceId, r.GenericId), new AddGenericIDResult());
        }

        [Fact]
        public void AddOrUpdateContactEmail()
        {
            var action = Ready(new PVUEActionsClientAddOrUpdateContactEmail());
            action.emailAddress.Value = "a@b.c";
            // Inputs here are plain literals; each check compares the request field that carries
            // the same value, so a swapped or missing mapping fails.
            Call<AddOrUpdateContactEmailRequest>(action, "/Client/AddOrUpdateContactEmail", r => Assert.Equal("a@b.c", r.EmailAddress), new AddOrUpdateContactEmailResult());
        }

        [Fact]
        public void AddUsernamePassword()
        {
            var action = Ready(new PVUEActionsClientAddUsernamePassword());
            action.UserName.Value = "ann";
            action.Email.Value = "ann@b.c";
            action.Password.Value = "secret";
            Call<AddUsernamePasswordRequest>(action, "/Client/AddUsernamePassword", r =>
            {
                Assert.Equal("ann", r.Username);
                Assert.Equal("ann@b.c", r.Email);
                Assert.Equal("secret", r.Password);
            }, new AddUsernamePasswordResult { Username = "ann2" });
            Assert.Equal("ann2", action.theUserName.Value);
        }

        [Fact]
        public void AttributeInstall()
        {
            var action = Ready(new PVUEActionsClientAttributeInstall());
            action.idfa.Value = "idfa-1";
            action.androidID.Value = "adid-1";
            Call<AttributeInstallRequest>(action, "/Client/AttributeInstall", r =>
            {
                Assert.Equal("idfa-1", r.Idfa);
                Assert.Equal("adid-1", r.Adid);
            }, new AttributeInstallResult());
        }

        [Fact]
        public void GetPhotonAuthToken()
        {
            var action = Ready(new PVUEActionsClientGetPhotonAuthToken());
            action.photonAppID.Value = "photon-app";
            // The token comes only from the answer, and the request must carry the app id set on
            // the action.
            Call<GetPhotonAuthenticationTokenRequest>(action, "/Client/GetPhotonAuthenticationToken", r => Assert.Equal("photon-app", r.PhotonApplicationId),
                new GetPhotonAuthenticationTokenResult { PhotonCustomAuthenticationToken = "photon-token" });
            Assert.Equal("photon-token", action.photonAuthToken.Value);
        }

        [Fact]
        public void GetPlayerCombinedInfo()
        {
            var action = Ready(new PVUEActionsClientGetPlayerCombinedInfo());
            var parameters = Params();
            action.playfabID.Value = "PF2";
            action.infoRequestParameters.Value = parameters;
            Call<GetPlayerCombinedInfoRequest>(action, "/Client/GetPlayerCombinedInfo", r =>
            {
                Assert.Equal("PF2", r.PlayFabId);
                Assert.Same(parameters.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            }, new GetPlayerCombinedInfoResult { PlayFabId = "PF3", InfoResultPayload = Payload });
            Assert.Equal("PF3", action.playfabIDResult.Value);
            // Assert.IsType requires exactly the wrapper type, and its inner payload must be the
            // shared Payload instance.
            Assert.Same(Payload, Assert.IsType<W.GetPlayerCombinedInfoResultPayload>(action.infoResultPayload.Value).getPlayerCombinedInfoResultPayload);
        }

        [Fact]
        public void GetPlayerProfile()
        {
            var action = Ready(new PVUEActionsClientGetPlayerProfile());
            var constraints = ScriptableObject.CreateInstance<W.PlayerProfileViewConstraints>();
            constraints.playerProfileViewConstraints = new PlayerProfileViewConstraints();
            var profile = new PlayerProfileModel();
            action.playfabID.Value = "PF2";
            action.profileContraints.Value = constraints;
            Call<GetPlayerProfileRequest>(action, "/Client/GetPlayerProfile", r =>
            {
                Assert.Equal("PF2", r.PlayFabId);
                // The constraints go out unwrapped by identity, and the profile comes back wrapped
                // with the same model instance inside.
                Assert.Same(constraints.playerProfileViewConstraints, r.ProfileConstraints);
            }, new GetPlayerProfileResult { PlayerProfile = profile });
            Assert.Same(profile, Assert.IsType<W.PlayerProfileModel>(action.playerProfileModel.Value).playerProfileModel);
        }

        [Fact]
        public void GetTitlePublicKey()
        {
            var action = Ready(new PVUEActionsClientGetTitlePublicKey());
            action.titleID.Value = "T9";
            action.titleSharedSecret.Value = "shared";
            Call<GetTitlePublicKeyRequest>(action, "/Client/GetTitlePublicKey", r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("shared", r.TitleSharedSecret);
            }, new GetTitlePublicKeyResult { RSAPublicKey = "rsa-key" });
            Assert.Equal("rsa-key", action.rSAPublicKey.Value);
        }

        [Fact]
        public void GetWindowsHelloChallenge()
        {
            var action = Ready(new PVUEActionsClientGetWindowsHelloChallenge());
            action.titleID.Value = "T9";
            action.publicKeyHint.Value = "hint";
            Call<GetWindowsHelloChallengeRequest>(action, "/Client/GetWindowsHelloChallenge", r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("hint", r.PublicKeyHint);
            }, new GetWindowsHelloChallengeResponse { Challenge = "challenge-1" });
            Assert.Equal("challenge-1", action.challenge.Value);
        }

        [Fact]
        public void GetPlayerSegments()
        {
            // Two distinct segment objects, so order and count both matter in the comparison
            // below.
            var segments = new List<GetSegmentResult> { new GetSegmentResult(), new GetSegmentResult() };
            var action = Ready(new PVUEActionsClientGetPlayerSegments());
            // A null check means the request is not inspected; the test only covers the path and
            // the mapping of the answer.
            Call<GetPlayerSegmentsRequest>(action, "/Client/GetPlayerSegments", null, new GetPlayerSegmentsResult { Segments = segments });
            // The output array must hold exactly W.GetSegmentResult wrappers; unwrapping each must
            // give back the answer's list in the same order.
            Assert.Equal(segments, Array.ConvertAll(Assert.IsType<W.GetSegmentResult[]>(action.segments.Values), w => w.getSegmentResult));
        }

        [Fact]
        public void GetPlayerTags()
        {
            var action = Ready(new PVUEActionsClientGetPlayerTags());
            action.playfabID.Value = "PF2";
            action.nameSpace.Value = "title.1";
            Call<GetPlayerTagsRequest>(action, "/Client/GetPlayerTags", r =>
            {
                Assert.Equal("PF2", r.PlayFabId);
                Assert.Equal("title.1", r.Namespace);
            }, new GetPlayerTagsResult { PlayFabId = "PF3", Tags = new List<string> { "vip", "beta" } });
            Assert.Equal("PF3", action.thePlayfabID.Value);
            Assert.Equal(new[] { "vip", "beta" }, action.tags.Values);
        }

        [Fact]
        public void ExecuteCloudScript()
        {
            var action = Ready(new PVUEActionsClientExecuteCloudScript());
            // Any ScriptableObject works as the function parameter; the request must carry this
            // same instance.
            var parameter = ScriptableObject.CreateInstance<ScriptableObject>();
            action.functionName.Value = "grant";
            action.functionParameter.Value = parameter;
            // A specific revision is chosen so that the specific revision number 4 is expected to
            // reach the request alongside it.
            action.revisionSelection.Value = CloudScriptRevisionOption.Specific;
            action.specificRevision.Value = 4;
            // generatePlayStream is a plain bool field, not an Fsm variable, so it is set
            // directly.
            action.generatePlayStream = true;
            Call<ExecuteCloudScriptRequest>(action, "/Client/ExecuteCloudScript", r =>
            {
                Assert.Equal("grant", r.FunctionName);
                Assert.Same(parameter, r.FunctionParameter);
                Assert.Equal(CloudScriptRevisionOption.Specific, r.RevisionSelection);
                Assert.Equal(4, r.SpecificRevision);
                Assert.True(r.GeneratePlayStreamEvent);
            }, new ExecuteCloudScriptResult
            {
                FunctionName = "grant", Revision = 5, FunctionResult = new Dictionary<string, int> { ["gold"] = 3 },
                Logs = new List<LogStatement> { new LogStatement { Level = "Info", Message = "granted", Data = 7 } },
                ExecutionTimeSeconds = 0.5, MemoryConsumedBytes = 2048, APIRequestsIssued = 2, HttpRequestsIssued = 1,
                Error = new ScriptExecutionError { StackTrace = "at grant" }
            });
            Assert.Equal("grant", action.functionNameResponse.Value);
            Assert.Equal(5, action.revision.Value);
            // The function result dictionary is expected back as JSON text: {"gold": 3} becomes
            // {"gold":3} with no spaces.
            Assert.Equal("{\"gold\":3}", action.functionResult.Value);
            // Each log entry is split across three parallel output arrays (levels, messages and
            // data), one element per entry, in order.
            Assert.Equal(new[] { "Info" }, action.logsLevels.Values);
            Assert.Equal(new[] { "granted" }, action.logsMessages.Values);
            // Data is compared as a boxed object, so the int 7 must stay an int in the output
            // array.
            Assert.Equal(new object[] { 7 }, action.logsData.Values);
            // The double 0.5 becomes a float output; 0.5 is exactly representable in both, so
            // exact equality holds.
            Assert.Equal(0.5f, action.executionTimeSecs.Value);
            Assert.Equal(2048, action.memoryConsumedBytes.Value);
            Assert.Equal(2, action.apiRequestsIssued.Value);
            Assert.Equal(1, action.httpRequestsIssued.Value);
            Assert.Equal("at grant", action.errorStackTrace.Value);
        }

        [Fact]
        public void RegisterForIOSPushNotifications()
        {
            var action = Ready(new PVUEActionsClientRegisterForIOSPushNotifications());
            action.deviceToken.Value = "apns-token";
            action.sendConfirmation.Value = true;
            action.confirmationMessage.Value = "welcome";
            // The request type is singular and matches the path, whereas the action's name is
            // plural.
            Call<RegisterForIOSPushNotificationRequest>(action, "/Client/RegisterForIOSPushNotification", r =>
            {
                Assert.Equal("apns-token", r.DeviceToken);
                Assert.True(r.SendPushNotificationConfirmation);
                Assert.Equal("welcome", r.ConfirmationMessage);
            }, new RegisterForIOSPushNotificationResult());
        }

        [Fact]
        public void RemoveContactEmail()
        {
            // An action with no inputs: only the path, the finish and the absence of events are
            // checked.
            Call<RemoveContactEmailRequest>(Ready(new PVUEActionsClientRemoveContactEmail()), "/Client/RemoveContactEmail", null, new RemoveContactEmailResult());
        }

        [Fact]
        public void RemoveGenericID()
        {
            var action = Ready(new PVUEActionsClientRemoveGenericID());
            var id = GenericId();
            action.genericId.Value = id;
            Call<RemoveGenericIDRequest>(action, "/Client/RemoveGenericID", r => Assert.Same(id.genericServiceId, r.GenericId), new RemoveGenericIDResult());
        }

        [Fact]
        public void ReportPlayer()
        {
            var action = Ready(new PVUEActionsClientReportPlayer());
            // reportID maps to ReporteeId, and the remaining-submissions count comes back from the
            // answer as an int output.
            action.reportID.Value = "PF4";
            action.comment.Value = "cheats";
            Call<ReportPlayerClientRequest>(action, "/Client/ReportPlayer", r =>
            {
                Assert.Equal("PF4", r.ReporteeId);
                Assert.Equal("cheats", r.Comment);
            }, new ReportPlayerClientResult { SubmissionsRemaining = 3 });
            Assert.Equal(3, action.submissionsRemaining.Value);
        }

        [Fact]
        public void SendAccountRecoveryEmail()
        {
            var action = Ready(new PVUEActionsClientSendAccountRecoveryEmail());
            action.email.Value = "a@b.c";
            action.titleID.Value = "T9";
            Call<SendAccountRecoveryEmailRequest>(action, "/Client/SendAccountRecoveryEmail", r =>
            {
                Assert.Equal("a@b.c", r.Email);
                Assert.Equal("T9", r.TitleId);
            }, new SendAccountRecoveryEmailResult());
        }

        [Fact]
        public void SetPlayerSecret()
        {
            var action = Ready(new PVUEActionsClientSetPlayerSecret());
            // Both inputs are forwarded verbatim as strings; nothing in the answer is mapped to an
            // output.
            action.encryptedRequest.Value = "encrypted";
            action.playerSecret.Value = "player-secret";
            Call<SetPlayerSecretRequest>(action, "/Client/SetPlayerSecret", r =>
            {
                Assert.Equal("encrypted", r.EncryptedRequest);
                Assert.Equal("player-secret", r.PlayerSecret);
            }, new SetPlayerSecretResult());
        }

        [Fact]
        public void UpdateUserTitleDisplayName()
        {
            var action = Ready(new PVUEActionsClientUpdateUserTitleDisplayName());
            action.DisplayName.Value = "Ann";
            Call<UpdateUserTitleDisplayNameRequest>(action, "/Client/UpdateUserTitleDisplayName", r => Assert.Equal("Ann", r.DisplayName),
                new UpdateUserTitleDisplayNameResult { DisplayName = "Ann the Bold" });
            Assert.Equal("Ann the Bold", action.theDisplayName.Value);
        }

        // GetAccountInfo sends only the first identifier that is set: playfabID, userName, email, titleDisplayName

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void GetAccountInfoSendsTheFirstIdentifierSet(int first)
        {
            var action = Ready(new PVUEActionsClientGetAccountInfo());
            // Precedence order of the identifiers, index 0 to 3. The case first = 4 sets none of
            // them.
            var inputs = new[] { action.playfabID, action.userName, action.email, action.titleDisplayName };
            var expected = new string[5];
            // Fills every identifier from index first onward, so the later ones are set too and
            // must be ignored. For example, first = 2 sets email "id2" and titleDisplayName "id3".
            for (int i = first; i < 4; i++)
            {
                inputs[i].Value = "id" + i;
            }
            // Only the slot at first is expected to be non-null. The array has five slots so that
            // first = 4 can be written without an index error, and that slot is simply left null.
            expected[first] = first < 4 ? "id" + first : null;
            var info = new UserAccountInfo();
            // expected[..4] drops the spare fifth slot. For first = 2 it is {null, null, "id2",
            // null}, so a request that also carried "id3" as the title display name fails.
            Call<GetAccountInfoRequest>(action, "/Client/GetAccountInfo", r => Assert.Equal(expected[..4], new[] { r.PlayFabId, r.Username, r.Email, r.TitleDisplayName }),
                new GetAccountInfoResult { AccountInfo = info });
            Assert.Same(info, Assert.IsType<W.UserAccountInfo>(action.userInfo.Value).userAccountInfo);
        }

        // GetPlayfabIDsFrom…: the ids sent, and the PlayFab ids of the answer in order

        static void Lookup<TRequest>(FsmStateAction action, FsmArray ids, string path, Func<TRequest, List<string>> sent, object answer, FsmArray playFabIds)
        {
            // Every lookup sends the same two ids; the answers all pair them with P1 and P2, so
            // order and count are checked.
            ids.Values = new[] { "x1", "x2" };
            Call<TRequest>(action, path, r => Assert.Equal(new[] { "x1", "x2" }, sent(r)), answer);
            // The output must list the answer's PlayFab ids in the answer's order.
            Assert.Equal(new[] { "P1", "P2" }, playFabIds.Values);
        }

        [Fact]
        public void GetPlayfabIDsFromFacebook()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromFacebook());
            // The output field names differ between actions (PlayabIDs, playabIDs, playfabIDs), so
            // each test passes the array to check.
            Lookup<GetPlayFabIDsFromFacebookIDsRequest>(action, action.FacebookIDs, "/Client/GetPlayFabIDsFromFacebookIDs", r => r.FacebookIDs,
                new GetPlayFabIDsFromFacebookIDsResult { Data = new List<FacebookPlayFabIdPair> { new FacebookPlayFabIdPair { PlayFabId = "P1" }, new FacebookPlayFabIdPair { PlayFabId = "P2" } } }, action.PlayabIDs);
        }

        [Fact]
        public void GetPlayfabIDsFromGameCenter()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromGameCenter());
            Lookup<GetPlayFabIDsFromGameCenterIDsRequest>(action, action.gameCenterIDs, "/Client/GetPlayFabIDsFromGameCenterIDs", r => r.GameCenterIDs,
                new GetPlayFabIDsFromGameCenterIDsResult { Data = new List<GameCenterPlayFabIdPair> { new GameCenterPlayFabIdPair { PlayFabId = "P1" }, new GameCenterPlayFabIdPair { PlayFabId = "P2" } } }, action.playabIDs);
        }

        [Fact]
        public void GetPlayfabIDsFromGoogle()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromGoogle());
            Lookup<GetPlayFabIDsFromGoogleIDsRequest>(action, action.googleIDs, "/Client/GetPlayFabIDsFromGoogleIDs", r => r.GoogleIDs,
                new GetPlayFabIDsFromGoogleIDsResult { Data = new List<GooglePlayFabIdPair> { new GooglePlayFabIdPair { PlayFabId = "P1" }, new GooglePlayFabIdPair { PlayFabId = "P2" } } }, action.playabIDs);
        }

        [Fact]
        public void GetPlayfabIDsFromKongregate()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromKongregate());
            Lookup<GetPlayFabIDsFromKongregateIDsRequest>(action, action.kongregateIDs, "/Client/GetPlayFabIDsFromKongregateIDs", r => r.KongregateIDs,
                new GetPlayFabIDsFromKongregateIDsResult { Data = new List<KongregatePlayFabIdPair> { new KongregatePlayFabIdPair { PlayFabId = "P1" }, new KongregatePlayFabIdPair { PlayFabId = "P2" } } }, action.playabIDs);
        }

        [Fact]
        public void GetPlayfabIDsFromSteam()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromSteam());
            Lookup<GetPlayFabIDsFromSteamIDsRequest>(action, action.steamIDs, "/Client/GetPlayFabIDsFromSteamIDs", r => r.SteamStringIDs,
                new GetPlayFabIDsFromSteamIDsResult { Data = new List<SteamPlayFabIdPair> { new SteamPlayFabIdPair { PlayFabId = "P1" }, new SteamPlayFabIdPair { PlayFabId = "P2" } } }, action.playabIDs);
        }

        [Fact]
        public void GetPlayfabIDsFromTwitch()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromTwitch());
            Lookup<GetPlayFabIDsFromTwitchIDsRequest>(action, action.twitchIDs, "/Client/GetPlayFabIDsFromTwitchIDs", r => r.TwitchIds,
                new GetPlayFabIDsFromTwitchIDsResult { Data = new List<TwitchPlayFabIdPair> { new TwitchPlayFabIdPair { PlayFabId = "P1", TwitchId = "x1" }, new TwitchPlayFabIdPair { PlayFabId = "P2", TwitchId = "x2" } } }, action.playfabIDs);
            // Twitch also reports the platform ids from the answer's pairs, in the same order as
            // the PlayFab ids.
            Assert.Equal(new[] { "x1", "x2" }, action.twitchIDsResult.Values);
        }

        [Fact]
        public void GetPlayfabIDsFromGenericIDsSizesAndFillsBothOutputs()
        {
            var action = Ready(new PVUEActionsClientGetPlayfabIDsFromGenericIDs());
            var ids = new[] { GenericId(), GenericId() };
            // These keys are separate objects from the ones sent, so the keys output is shown to
            // come from the answer's pairs rather than the request.
            var keys = new[] { new GenericServiceId(), new GenericServiceId() };
            action.genericIDs.Values = ids;
            // The request list must hold the inner objects of the two wrappers, in input order.
            Call<GetPlayFabIDsFromGenericIDsRequest>(action, "/Client/GetPlayFabIDsFromGenericIDs", r => Assert.Equal(new[] { ids[0].genericServiceId, ids[1].genericServiceId }, r.GenericIDs),
                new GetPlayFabIDsFromGenericIDsResult { Data = new List<GenericPlayFabIdPair> { new GenericPlayFabIdPair { GenericId = keys[0], PlayFabId = "P1" }, new GenericPlayFabIdPair { GenericId = keys[1], PlayFabId = "P2" } } });
            // The keys output must hold exactly GenericServiceId wrappers, each wrapping the
            // answer's key at the same position.
            Assert.Equal(keys, Array.ConvertAll(Assert.IsType<W.GenericServiceId[]>(action.GenericPlayFabIdPair_Keys.Values), w => w.genericServiceId));
            Assert.Equal(new[] { "P1", "P2" }, action.GenericPlayFabIdPair_Values.Values);
        }

        // Link and unlink

        [Fact]
        public void LinkAndroidDeviceIDTakesTheDeviceFromSystemInfo()
        {
            // Device id, operating system and model all come from Unity's SystemInfo, not from
            // action inputs, so the test sets none.
            Call<LinkAndroidDeviceIDRequest>(Ready(new PVUEActionsClientLinkAndroidDeviceID()), "/Client/LinkAndroidDeviceID", r =>
            {
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, r.AndroidDeviceId);
                Assert.Equal(SystemInfo.operatingSystem, r.OS);
                Assert.Equal(SystemInfo.deviceModel, r.AndroidDevice);
            }, new LinkAndroidDeviceIDResult());
        }

        [Fact]
        public void LinkIOSDeviceIDTakesTheDeviceFromSystemInfo()
        {
            Call<LinkIOSDeviceIDRequest>(Ready(new PVUEActionsClientLinkIOSDeviceID()), "/Client/LinkIOSDeviceID", r =>
            {
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, r.DeviceId);
                Assert.Equal(SystemInfo.operatingSystem, r.OS);
                Assert.Equal(SystemInfo.deviceModel, r.DeviceModel);
            }, new LinkIOSDeviceIDResult());
        }

        [Fact]
        public void UnlinkIOSDeviceTakesTheDeviceFromSystemInfo()
        {
            Call<UnlinkIOSDeviceIDRequest>(Ready(new PVUEActionsClientUnlinkIOSDevice()), "/Client/UnlinkIOSDeviceID", r => Assert.Equal(SystemInfo.deviceUniqueIdentifier, r.DeviceId), new UnlinkIOSDeviceIDResult());
        }

        [Fact]
        public void LinkCustomID()
        {
            var action = Ready(new PVUEActionsClientLinkCustomID());
            action.CustomID.Value = "custom-1";
            Call<LinkCustomIDRequest>(action, "/Client/LinkCustomID", r => Assert.Equal("custom-1", r.CustomId), new LinkCustomIDResult());
        }

        [Fact]
        public void LinkFacebookAccount()
        {
            var action = Ready(new PVUEActionsClientLinkFacebookAccount());
            action.accessToken.Value = "fb-token";
            Call<LinkFacebookAccountRequest>(action, "/Client/LinkFacebookAccount", r => Assert.Equal("fb-token", r.AccessToken), new LinkFacebookAccountResult());
        }

        [Fact]
        public void LinkGameCenter()
        {
            var action = Ready(new PVUEActionsClientLinkGameCenter());
            action.gameCenterID.Value = "gc-1";
            Call<LinkGameCenterAccountRequest>(action, "/Client/LinkGameCenterAccount", r => Assert.Equal("gc-1", r.GameCenterId), new LinkGameCenterAccountResult());
        }

        [Fact]
        public void LinkGoogleAccount()
        {
            var action = Ready(new PVUEActionsClientLinkGoogleAccount());
            action.serverAuthCode.Value = "auth-code";
            // forceLink is a plain bool on this action and must reach the request's ForceLink.
            action.forceLink = true;
            Call<LinkGoogleAccountRequest>(action, "/Client/LinkGoogleAccount", r =>
            {
                Assert.Equal("auth-code", r.ServerAuthCode);
                Assert.True(r.ForceLink);
            }, new LinkGoogleAccountResult());
        }

        [Fact]
        public void LinkKongregate()
        {
            var action = Ready(new PVUEActionsClientLinkKongregate());
            action.kongregateID.Value = "kong-1";
            action.authTicket.Value = "kong-ticket";
            // The path is /Client/LinkKongregate, while the request type is
            // LinkKongregateAccountRequest; the two names differ.
            Call<LinkKongregateAccountRequest>(action, "/Client/LinkKongregate", r =>
            {
                Assert.Equal("kong-1", r.KongregateId);
                Assert.Equal("kong-ticket", r.AuthTicket);
            }, new LinkKongregateAccountResult());
        }

        [Fact]
        public void LinkSteam()
        {
            var action = Ready(new PVUEActionsClientLinkSteam());
            action.steamTicket.Value = "steam-ticket";
            Call<LinkSteamAccountRequest>(action, "/Client/LinkSteamAccount", r => Assert.Equal("steam-ticket", r.SteamTicket), new LinkSteamAccountResult());
        }

        [Fact]
        public void LinkTwitch()
        {
            var action = Ready(new PVUEActionsClientLinkTwitch());
            action.accessToken.Value = "tw-token";
            action.forceLink = true;
            Call<LinkTwitchAccountRequest>(action, "/Client/LinkTwitch", r =>
            {
                Assert.Equal("tw-token", r.AccessToken);
                Assert.True(r.ForceLink);
            }, new LinkTwitchAccountResult());
        }

        [Fact]
        public void LinkWindowsHello()
        {
            var action = Ready(new PVUEActionsClientLinkWindowsHello());
            action.deviceName.Value = "laptop";
            action.forceLink = true;
            action.publicKey.Value = "public-key";
            action.userName.Value = "ann";
            // All four inputs have distinct values, so a swap between fields such as publicKey and
            // userName fails.
            Call<LinkWindowsHelloAccountRequest>(action, "/Client/LinkWindowsHello", r =>
            {
                Assert.Equal("laptop", r.DeviceName);
                Assert.True(r.ForceLink);
                Assert.Equal("public-key", r.PublicKey);
                Assert.Equal("ann", r.UserName);
            }, new LinkWindowsHelloAccountResponse());
        }

        [Fact]
        public void UnlinkAndroidDeviceID()
        {
            var action = Ready(new PVUEActionsClientUnlinkAndroidDeviceID());
            // Unlike LinkAndroidDeviceID, this unlink sends the id from an input, not from
            // SystemInfo.
            action.androidDeviceID.Value = "android-1";
            Call<UnlinkAndroidDeviceIDRequest>(action, "/Client/UnlinkAndroidDeviceID", r => Assert.Equal("android-1", r.AndroidDeviceId), new UnlinkAndroidDeviceIDResult());
        }

        [Fact]
        public void UnlinkCustomID()
        {
            var action = Ready(new PVUEActionsClientUnlinkCustomID());
            action.customID.Value = "custom-1";
            Call<UnlinkCustomIDRequest>(action, "/Client/UnlinkCustomID", r => Assert.Equal("custom-1", r.CustomId), new UnlinkCustomIDResult());
        }

        [Fact]
        public void UnlinkWindowsHello()
        {
            var action = Ready(new PVUEActionsClientUnlinkWindowsHello());
            action.publicKeyHint.Value = "hint";
            Call<UnlinkWindowsHelloAccountRequest>(action, "/Client/UnlinkWindowsHello", r => Assert.Equal("hint", r.PublicKeyHint), new UnlinkWindowsHelloAccountResponse());
        }

        [Fact]
        public void UnlinkFacebookAccount()
        {
            // The unlink calls from here on need no input; only the path, the finish and no events
            // are checked.
            Call<UnlinkFacebookAccountRequest>(Ready(new PVUEActionsClientUnlinkFacebookAccount()), "/Client/UnlinkFacebookAccount", null, new UnlinkFacebookAccountResult());
        }

        [Fact]
        public void UnlinkGameCenter()
        {
            Call<UnlinkGameCenterAccountRequest>(Ready(new PVUEActionsClientUnlinkGameCenter()), "/Client/UnlinkGameCenterAccount", null, new UnlinkGameCenterAccountResult());
        }

        [Fact]
        public void UnlinkGoogleAccount()
        {
            Call<UnlinkGoogleAccountRequest>(Ready(new PVUEActionsClientUnlinkGoogleAccount()), "/Client/UnlinkGoogleAccount", null, new UnlinkGoogleAccountResult());
        }

        [Fact]
        public void UnlinkKongregate()
        {
            Call<UnlinkKongregateAccountRequest>(Ready(new PVUEActionsClientUnlinkKongregate()), "/Client/UnlinkKongregate", null, new UnlinkKongregateAccountResult());
        }

        [Fact]
        public void UnlinkSteam()
        {
            Call<UnlinkSteamAccountRequest>(Ready(new PVUEActionsClientUnlinkSteam()), "/Client/UnlinkSteamAccount", null, new UnlinkSteamAccountResult());
        }

        [Fact]
        public void UnlinkTwitch()
        {
            Call<UnlinkTwitchAccountRequest>(Ready(new PVUEActionsClientUnlinkTwitch()), "/Client/UnlinkTwitch", null, new UnlinkTwitchAccountResult());
        }

        // Login and register

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginWithAndroidDeviceIDTakesTheDeviceIdFromSystemInfo(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientLoginWithAndroidDeviceID());
            // Null when the case runs without parameters, so the request must then carry null, as
            // Assert.Same(null, …) shows.
            var parameters = withParameters ? Params() : null;
            action.androidDevice.Value = "pixel";
            action.oS.Value = "android 15";
            // createAccount is a plain bool here but an FsmBool on the iOS action, so the two
            // tests set it differently.
            action.createAccount = true;
            action.encryptedRequest.Value = "encrypted";
            action.playerSecret.Value = "player-secret";
            action.infoRequestParameters.Value = parameters;
            // created follows withParameters, so the two cases cover both the newAccount and the
            // existingAccount event.
            Login<LoginWithAndroidDeviceIDRequest>(action, "/Client/LoginWithAndroidDeviceID", withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                // The device id must come from SystemInfo even though the model and OS are taken
                // from inputs.
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, r.AndroidDeviceId);
                Assert.Equal("pixel", r.AndroidDevice);
                Assert.Equal("android 15", r.OS);
                Assert.True(r.CreateAccount);
                Assert.Equal("encrypted", r.EncryptedRequest);
                Assert.Equal("player-secret", r.PlayerSecret);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginWithIOSDeviceIDTakesTheDeviceIdFromSystemInfo(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientLoginWithIOSDeviceID());
            var parameters = withParameters ? Params() : null;
            action.oS.Value = "ios 18";
            action.deviceModel.Value = "iphone";
            action.createAccount.Value = true;
            action.encryptedRequest.Value = "encrypted";
            action.playerSecret.Value = "player-secret";
            action.infoRequestParameters.Value = parameters;
            Login<LoginWithIOSDeviceIDRequest>(action, "/Client/LoginWithIOSDeviceID", withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, r.DeviceId);
                Assert.Equal("iphone", r.DeviceModel);
                Assert.Equal("ios 18", r.OS);
                Assert.True(r.CreateAccount);
                Assert.Equal("encrypted", r.EncryptedRequest);
                Assert.Equal("player-secret", r.PlayerSecret);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Fact]
        public void LoginWithEmailAddress()
        {
            var action = Ready(new PVUEActionsClientLoginWithEmailAddress());
            action.email.Value = "a@b.c";
            action.password.Value = "secret";
            // The default answer has NewlyCreated false, so any new or existing event this action
            // has must be existingAccount.
            Login<LoginWithEmailAddressRequest>(action, "/Client/LoginWithEmailAddress", false, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("a@b.c", r.Email);
                Assert.Equal("secret", r.Password);
            });
        }

        [Fact]
        public void LoginWithFacebook()
        {
            var action = Ready(new PVUEActionsClientLoginWithFacebook());
            action.accessToken.Value = "fb-token";
            action.createAccount.Value = true;
            // created true, so the answer reports a newly created account for this action.
            Login<LoginWithFacebookRequest>(action, "/Client/LoginWithFacebook", true, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("fb-token", r.AccessToken);
                Assert.True(r.CreateAccount);
            });
        }

        [Fact]
        public void LoginWithGameCenter()
        {
            var action = Ready(new PVUEActionsClientLoginWithGameCenter());
            action.playerID.Value = "gc-1";
            action.createAccount.Value = true;
            Login<LoginWithGameCenterRequest>(action, "/Client/LoginWithGameCenter", false, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("gc-1", r.PlayerId);
                Assert.True(r.CreateAccount);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginWithGoogleAccount(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientLoginWithGoogleAccount());
            var parameters = withParameters ? Params() : null;
            action.serverAuthCode.Value = "auth-code";
            action.createAccount.Value = true;
            action.infoRequestParameters.Value = parameters;
            Login<LoginWithGoogleAccountRequest>(action, "/Client/LoginWithGoogleAccount", withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("auth-code", r.ServerAuthCode);
                Assert.True(r.CreateAccount);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Fact]
        public void LoginWithKongregate()
        {
            var action = Ready(new PVUEActionsClientLoginWithKongregate());
            action.kongregateID.Value = "kong-1";
            action.authTicket.Value = "kong-ticket";
            action.createAccount.Value = true;
            Login<LoginWithKongregateRequest>(action, "/Client/LoginWithKongregate", false, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("kong-1", r.KongregateId);
                Assert.Equal("kong-ticket", r.AuthTicket);
                Assert.True(r.CreateAccount);
            });
        }

        [Fact]
        public void LoginWithPlayFab()
        {
            var action = Ready(new PVUEActionsClientLoginWithPlayFab());
            action.userName.Value = "ann";
            action.password.Value = "secret";
            // This action sets no createAccount, yet the answer still says newly created; the test
            // checks only the mapping of the answer.
            Login<LoginWithPlayFabRequest>(action, "/Client/LoginWithPlayFab", true, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("ann", r.Username);
                Assert.Equal("secret", r.Password);
            });
        }

        [Fact]
        public void LoginWithSteam()
        {
            var action = Ready(new PVUEActionsClientLoginWithSteam());
            action.steamTicket.Value = "steam-ticket";
            action.createAccount.Value = true;
            Login<LoginWithSteamRequest>(action, "/Client/LoginWithSteam", true, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("steam-ticket", r.SteamTicket);
                Assert.True(r.CreateAccount);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginWithTwitchSendsTheParametersOnlyWhenSet(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientLoginWithTwitch());
            var parameters = withParameters ? Params() : null;
            action.accessToken.Value = "tw-token";
            // Plain bool again, unlike the FsmBool createAccount on most login actions.
            action.createAccount = true;
            action.infoRequestParameters.Value = parameters;
            Login<LoginWithTwitchRequest>(action, "/Client/LoginWithTwitch", withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("tw-token", r.AccessToken);
                Assert.True(r.CreateAccount);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginWithWindowsHelloSendsTheParametersOnlyWhenSet(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientLoginWithWindowsHello());
            var parameters = withParameters ? Params() : null;
            action.challengeSignature.Value = "signature";
            action.publicKeyHint.Value = "hint";
            action.infoRequestParameters.Value = parameters;
            // This action has no createAccount input; the request carries only the signature, the
            // hint and the optional parameters.
            Login<LoginWithWindowsHelloRequest>(action, "/Client/LoginWithWindowsHello", withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("signature", r.ChallengeSignature);
                Assert.Equal("hint", r.PublicKeyHint);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RegisterWithWindowsHelloSendsTheParametersOnlyWhenSet(bool withParameters)
        {
            var action = Ready(new PVUEActionsClientRegisterWithWindowsHello());
            var parameters = withParameters ? Params() : null;
            action.deviceName.Value = "laptop";
            action.encryptedRequest.Value = "encrypted";
            action.playerSecret.Value = "player-secret";
            action.publicKey.Value = "public-key";
            action.userName.Value = "ann";
            action.infoRequestParameters.Value = parameters;
            // created is the inverse of withParameters here, so the case with parameters expects
            // an existing account and the one without expects a new one.
            Login<RegisterWithWindowsHelloRequest>(action, "/Client/RegisterWithWindowsHello", !withParameters, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("laptop", r.DeviceName);
                Assert.Equal("encrypted", r.EncryptedRequest);
                Assert.Equal("player-secret", r.PlayerSecret);
                Assert.Equal("public-key", r.PublicKey);
                Assert.Equal("ann", r.UserName);
                Assert.Same(parameters?.getPlayerCombinedInfoRequestParams, r.InfoRequestParameters);
            });
        }

        [Fact]
        public void RegisterPlayFabUser()
        {
            var action = Ready(new PVUEActionsClientRegisterPlayFabUser());
            action.userName.Value = "ann";
            action.email.Value = "a@b.c";
            action.password.Value = "secret";
            action.displayName.Value = "Ann";
            action.requireUserAndEmail = false;
            // Register returns RegisterPlayFabUserResult, so an explicit answer supplies the
            // fields Login asserts: id, ticket and NeedsAttribution true.
            Login<RegisterPlayFabUserRequest>(action, "/Client/RegisterPlayFabUser", true, r =>
            {
                Assert.Equal("T9", r.TitleId);
                Assert.Equal("ann", r.Username);
                Assert.Equal("a@b.c", r.Email);
                Assert.Equal("secret", r.Password);
                Assert.Equal("Ann", r.DisplayName);
                // requireUserAndEmail false must arrive as RequireBothUsernameAndEmail false.
                Assert.False(r.RequireBothUsernameAndEmail);
            }, new RegisterPlayFabUserResult { PlayFabId = "PF1", SessionTicket = "ticket", Username = "ann2", SettingsForUser = new UserSettings { NeedsAttribution = true } });
            // The registered username in the answer ("ann2") differs from the one sent, so
            // userNameResponse is shown to come from the answer.
            Assert.Equal("ann2", action.userNameResponse.Value);
        }

        // A failed call

        [Fact]
        public void AFailedLinkWritesTheErrorAndSendsErrorEventWithoutFinishing()
        {
            // The failure is set up before the action is built and entered, so the call made from
            // OnEnter receives the InvalidParams error.
            Service.Fails(PlayFabErrorCode.InvalidParams);
            var action = Ready(new PVUEActionsClientLinkCustomID());
            action.OnEnter();
            // The error output holds the error code's name as text.
            Assert.Equal("InvalidParams", action.error.Value);
            // Only the event named errorEvent may be sent, because Ready named each event after
            // its field.
            Assert.Equal(new[] { "errorEvent" }, Events(action));
            // Failing leaves the action unfinished, the opposite of what Run asserts on success.
            Assert.False(action.Finished);
        }
    }
}
