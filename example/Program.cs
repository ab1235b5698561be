// Plays the host's part for one short flow: PlayMaker runs the actions one state after another,
// and a handler plays the PlayFab service, working its answers out from the requests it gets.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ClientModels;

namespace Example
{
    /// <summary>
    /// Runs a login and a catalog read through the PlayMaker actions in a fixed order, with Serve
    /// standing in for the PlayFab service and holding its state in two static collections.
    /// </summary>
    public static class Program
    {
        // The title's catalogs, by version.
        static readonly Dictionary<string, string[]> Catalogs = new Dictionary<string, string[]>
        {
            { "spring", new[] { "sword", "shield", "potion" } },
            { "winter", new[] { "coat", "boots" } }
        };

        // The custom ids that have an account.
        static readonly HashSet<string> Players = new HashSet<string>();

        /// <summary>
        /// Picks the answer by request path and returns either a result model or a PlayFabError;
        /// any path not listed gets InvalidParams with the path in its message.
        /// </summary>
        static object Serve(string path, object request)
        {
            switch (path)
            {
                case "/Client/LoginWithCustomID":
                    var login = (LoginWithCustomIDRequest)request;
                    // The same custom id always gives the same player.
                    string playerId = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(login.CustomId))).Substring(0, 16);
                    // PlayFabId is the first 16 hex characters of the hash, so 8 of its 32 bytes.
                    // NewlyCreated is true only on the first login for a custom id with
                    // CreateAccount set: HashSet.Add returns false for a repeat, and when
                    // CreateAccount is false the && skips Add, so no account is recorded.
                    return new LoginResult
                    {
                        PlayFabId = playerId,
                        SessionTicket = playerId + "-" + login.TitleId + "-" + login.CustomId,
                        NewlyCreated = login.CreateAccount && Players.Add(login.CustomId),
                        InfoResultPayload = new GetPlayerCombinedInfoResultPayload(),
                        SettingsForUser = new UserSettings()
                    };
                case "/Client/GetCatalogItems":
                    string version = ((GetCatalogItemsRequest)request).CatalogVersion;
                    // A version not in Catalogs, such as "autumn", gets InvalidParams with the
                    // message "No catalog autumn".
                    if (!Catalogs.ContainsKey(version))
                    {
                        return new PlayFabError { Error = PlayFabErrorCode.InvalidParams, ErrorMessage = "No catalog " + version };
                    }
                    var items = new List<CatalogItem>();
                    foreach (string id in Catalogs[version])
                    {
                        // Every item gets class "gear" and one tag equal to its version, so
                        // "spring" yields sword, shield and potion, each tagged "spring".
                        items.Add(new CatalogItem { ItemId = id, ItemClass = "gear", CatalogVersion = version, Tags = new List<string> { version } });
                    }
                    return new GetCatalogItemsResult { Catalog = items };
                default:
                    return new PlayFabError { Error = PlayFabErrorCode.InvalidParams, ErrorMessage = "Not served: " + path };
            }
        }

        // Runs one action as its state would, and stops the flow if it did not finish.
        static T Run<T>(T action) where T : FsmStateAction
        {
            // Only OnEnter is called, and the check follows it at once. An action that would
            // finish later, on an update or a callback after OnEnter returns, throws here.
            action.OnEnter();
            if (!action.Finished)
            {
                throw new InvalidOperationException(typeof(T).Name + " did not finish");
            }
            return action;
        }

        public static int Main(string[] args)
        {
            // The handler must be in place before the login action at 92, the first action here
            // that calls the service.
            PlayFabService.Handler = Serve;
            string customId = args.Length > 0 ? args[0] : "example-player";

            var setTitle = ActionHost.Ready(new PVUEActionsClientSetTitleID());
            setTitle.titleID.Value = "E2E1";
            Run(setTitle);
            Console.WriteLine("Title id: " + PlayFabSettings.TitleId);

            var infoParameters = ActionHost.Ready(new PVUEActionsClientSetPlayerCombinedInfoRequestParamsProperties());
            infoParameters.getUserInfo = true;
            Run(infoParameters);

            var login = ActionHost.Ready(new PVUEActionsClientLoginWithCustomID());
            // Reuses the title id that the first action stored in PlayFabSettings, so setTitle
            // must run first.
            login.titleID.Value = PlayFabSettings.TitleId;
            login.customID.Value = customId;
            login.createAccount.Value = true;
            // Passes on the parameter object built by infoParameters, so that action has to run
            // before login.
            login.infoRequestParameters.Value = infoParameters.infoRequestParameters.Value;
            login.newAccount = new FsmEvent("new account");
            login.existingAccount = new FsmEvent("existing account");
            Run(login);
            // Players starts empty on each run, so within one run the first login for a custom id
            // is served with NewlyCreated true.
            Console.WriteLine("Player id: " + login.playFabID.Value + " (" + login.Fsm.EventsSent[0].Name + ")");
            Console.WriteLine("Session ticket: " + login.sessionTicket.Value);

            var catalog = ActionHost.Ready(new PVUEActionsClientGetCatalogItems());
            catalog.catalogVersion.Value = "spring";
            Run(catalog);
            var ids = new List<string>();
            // Each wrapper's catalogItem is the served model, in the order Serve listed them.
            foreach (WeltaLin.ClientModels.CatalogItem item in catalog.catalog.Values)
            {
                ids.Add(item.catalogItem.ItemId);
            }
            Console.WriteLine("Catalog items: " + string.Join(", ", ids));

            var properties = ActionHost.Ready(new PVUEActionsClientGetPropertiesFromCatalogItemsIndex());
            properties.catalog.Values = catalog.catalog.Values;
            // Index 1 is the second item, so with "spring" it reads shield, class gear, catalog
            // spring and tag spring. Serve sets no IsTradable.
            properties.index.Value = 1;
            Run(properties);
            // The cast to string[] needs tags.Values to hold a string array.
            Console.WriteLine("Item at index 1: id " + properties.itemID.Value + ", class " + properties.itemClass.Value
                + ", catalog " + properties.catalogVersion.Value + ", tags " + string.Join(",", (string[])properties.tags.Values)
                + ", tradable " + properties.isTradable.Value);
            return 0;
        }
    }
}
