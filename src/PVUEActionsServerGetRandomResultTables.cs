namespace HutongGames.PlayMaker.Actions
{
    using System.Collections.Generic;
    using WeltaLin.ServerModels;
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using RandomResultTableListing = WeltaLin.ServerModels.RandomResultTableListing;

    /// <summary>
    /// Reads the listings of the requested loot tables. The returned Keys and Values arrays are
    /// parallel, so index i of one names index i of the other.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the configuration information for the specified random results tables for the title, including all ItemId values and weights.")]
    public class PVUEActionsServerGetRandomResultTables : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // GetRandomResultTablesRequest
        [Tooltip("Specifies the catalog version that should be used to retrieve the Random Result Tables. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;
        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString[] tableIDs;

        [ActionSection("Response Properties")]

        // GetRandomResultTablesResult
        [Tooltip("Array of random result tables currently available. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Tables_Keys;
        [Tooltip("Array of random result tables currently available. Value (RandomResultTableListing) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(RandomResultTableListing))]
        public FsmArray Tables_Values;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The Value of each FsmString is collected in editor order. An empty tableIDs array
            // sends an empty list.
            List<string> tableListIDs = new List<string>();

            for(int jj = 0; jj< tableIDs.Length; jj++)
            {
                tableListIDs.Add(tableIDs[jj].Value);
            }

            GetRandomResultTablesRequest request = new GetRandomResultTablesRequest
            {
                // GetRandomResultTablesRequest
                CatalogVersion = catalogVersion.Value,
                TableIDs = tableListIDs
            };

            PlayFabServerAPI.GetRandomResultTables(request, result => {

                // GetRandomResultTablesResult
                List<string> tableKeys = new List<string>(result.Tables.Keys);
                // This is a fresh array that replaces the previous one, so nothing remains from an
                // earlier run.
                Tables_Keys.Values = tableKeys.ToArray();

                // Same dictionary, same order as tableKeys. For example, tables "T1" and "T2" give
                // keys [T1, T2] and their listings in that order.
                List<PlayFab.ServerModels.RandomResultTableListing> tablesValues = new List<PlayFab.ServerModels.RandomResultTableListing>(result.Tables.Values);

                // RandomResultTableListing
                RandomResultTableListing[] randomResultTables = new RandomResultTableListing[tablesValues.Count];
                for (int jj = 0; jj < tablesValues.Count; jj++)
                {
                    // Each listing is wrapped in a ScriptableObject because Tables_Values is
                    // declared with the wrapper type.
                    randomResultTables[jj] = ScriptableObject.CreateInstance<RandomResultTableListing>();
                    randomResultTables[jj].randomResultTableListing = tablesValues[jj];
                }

                Tables_Values.Values = randomResultTables;

                if (log)
                    Debug.Log("PVUELog - Getting Random Result Tables was successful! (Server)");

                // Finish runs only after both arrays are set.
                Finish();
            }, errorCall => {

                Debug.Log("PVUELog - There was an error Getting Random Result Tables! (Server) The error is: '" + errorCall.Error + "'!");
                // Set before firing errorEvent so the target state can read it. The action stays
                // unfinished here.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
