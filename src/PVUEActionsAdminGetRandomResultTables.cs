/*
 * Fetches the title's random result tables through the admin API and exposes them as two parallel
 * arrays. OnEnter sends the catalog version. On success the result dictionary's keys go into
 * Tables_Keys as strings. Each table listing is wrapped in a newly created ScriptableObject of the
 * WeltaLin RandomResultTableListing type before it goes into Tables_Values. On failure the action
 * always logs, copies the error text into error and sends errorEvent without finishing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;
using WeltaLin.AdminModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the random drop table configuration for the title.")]

    public class PVUEActionsAdminGetRandomResultTables : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [Tooltip("Catalog version to fetch tables from. Use default catalog version if null.")]
        public FsmString catalogVersion;


        // Response Properties
        [ActionSection("Response Properties")]


        [Tooltip("Array of random result tables currently available. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Tables_Keys;

        [UIHint(UIHint.Variable)]
        [Tooltip("Array of random result tables currently available. Value (RandomResultTableListing) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        public FsmArray Tables_Values;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Affects only the success log.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent after error is set when the request fails.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Creating Request
            GetRandomResultTablesRequest request = new GetRandomResultTablesRequest { CatalogVersion = catalogVersion.Value };

            // Creating Code for Getting Random Result Tables
            PlayFabAdminAPI.GetRandomResultTables(request,
            result =>
            {
                // Key Value Pairs Results
                List<string> keys = new List<string>(result.Tables.Keys);
                Tables_Keys.Values = keys.ToArray();

                // The same dictionary's Values enumerate in the order its Keys did, so after
                // conversion Tables_Values[i] is the listing stored under Tables_Keys[i].
                List<PlayFab.AdminModels.RandomResultTableListing> values = new List<PlayFab.AdminModels.RandomResultTableListing>(result.Tables.Values);

                // Creating Free Array
                WeltaLin.AdminModels.RandomResultTableListing[] categoryTempArray = new WeltaLin.AdminModels.RandomResultTableListing[values.Count];

                // Converting Result Arrays Into Standard Result Table Listing and Setting The Value for Each Category   
                for (int i = 0; i < values.Count; i++)
                {
                    // Tables_Values is declared with the wrapper as its element type, so each
                    // backend listing is placed in a new wrapper instance; every successful call
                    // creates a fresh set of instances.
                    categoryTempArray[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.RandomResultTableListing>();
                    // The wrapper holds the backend object itself; no fields are copied.
                    categoryTempArray[i].randomResultTableListing = values[i];
                }

                // Replaces the whole array; for example, three tables give three keys and three
                // wrappers.
                Tables_Values.Values = categoryTempArray;

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Random Result Tables was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Random Result Tables! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
