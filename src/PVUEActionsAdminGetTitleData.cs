/*
 * Reads the title's custom key-value data through the admin API and splits the returned dictionary
 * into parallel key and value string arrays. OnEnter builds the key filter from Keys, using null
 * when Keys is empty. On success Data_Keys and Data_Values are replaced and the action finishes.
 * On failure it always logs, stores the error text in error and sends errorEvent without
 * finishing.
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
    [Tooltip("Retrieves the key-value store of custom title settings.")]

    public class PVUEActionsAdminGetTitleData : FsmStateAction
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
        /// Only the success path checks this flag.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent after error is filled when the call fails.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Sends the request and returns; the action stays active until a callback arrives.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Keys List
            List<string> keyList = null;

            // Filling Keys List
            if (Keys.Values.Length > 0)
            {
                // Only a non-empty array becomes a list; with zero keys the request's Keys stays
                // null, which the Keys tooltip describes as asking for all keys.
                keyList = new List<string>(Keys.Values as string[]);
            }

            // Creating Request
            GetTitleDataRequest request = new GetTitleDataRequest { Keys = keyList };

            // Creating Code for Getting Title Data
            PlayFabAdminAPI.GetTitleData(request,
            result =>
            {
                // Key Value Pairs Results
                List<string> keys = new List<string>(result.Data.Keys);
                Data_Keys.Values = keys.ToArray();

                // Values from the same dictionary follow the order of its Keys, so Data_Values[i]
                // belongs to Data_Keys[i]; for example, data {"x":"10"} gives ["x"] and ["10"].
                List<string> values = new List<string>(result.Data.Values);
                Data_Values.Values = values.ToArray();

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Title Data was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Title Data! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
