/*
 * Reads the title's internal key-value data through the admin API and splits the returned
 * dictionary into parallel key and value string arrays. It builds the same GetTitleDataRequest as
 * the title-data read but sends it to GetTitleInternalData, and an empty Keys array becomes a null
 * key list. On success Data_Keys and Data_Values are replaced and the action finishes. On failure
 * it always logs, fills error and sends errorEvent without finishing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the key-value store of custom title settings which cannot be read by the client.")]

    public class PVUEActionsAdminGetTitleInternalData : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [RequiredField]
        [Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Keys;


        // Response Properties
        [ActionSection("Response Properties")]


        [Tooltip("Title specific data. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [Tooltip("Title specific data. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Only the success log depends on this flag.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent when the call fails, once error holds the text.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Creating Keys List
            List<string> keyList = null;

            // Filling Keys List
            if (Keys.Values.Length > 0)
            {
                // Reached only when Keys has elements; otherwise the request's Keys stays null
                // rather than an empty list.
                keyList = new List<string>(Keys.Values as string[]);
            }

            // Creating Request
            GetTitleDataRequest request = new GetTitleDataRequest { Keys = keyList };

            // Creating Code for Getting Title Internal Data
            PlayFabAdminAPI.GetTitleInternalData(request,
            result =>
            {
                // Key Value Pairs Results
                List<string> keys = new List<string>(result.Data.Keys);
                Data_Keys.Values = keys.ToArray();

                // Values come from the same dictionary in the same order as its Keys, so
                // Data_Values[i] is the value for Data_Keys[i]; for example, {"k1":"a","k2":"b"}
                // gives ["k1","k2"] and ["a","b"].
                List<string> values = new List<string>(result.Data.Values);
                Data_Values.Values = values.ToArray();

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Title Internal Data was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Title Internal Data! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
