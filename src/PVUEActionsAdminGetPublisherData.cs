/*
 * Reads custom publisher key-value data through the admin API and splits the returned dictionary
 * into two parallel string arrays. OnEnter turns the Keys array into the request's key list,
 * sending null instead when Keys is empty. On success the result's keys go to Data_Keys and its
 * values to Data_Values, and then the action finishes. On failure it always logs, writes the error
 * text to error and sends errorEvent without calling Finish.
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
    [Tooltip("Retrieves the key-value store of custom publisher settings.")]

    public class PVUEActionsAdminGetPublisherData : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [RequiredField]
        [Tooltip("Array of keys to get back data from the Publisher data blob, set by the admin tools.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Keys;


        // Response Properties
        [ActionSection("Response Properties")]


        [Tooltip("Publisher specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        [Tooltip("Publisher specific data for this title. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent when the request fails, after error holds the message.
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
                // Reached only when Keys holds at least one element; an empty array leaves keyList
                // null, so the request carries no key list rather than an empty one.
                keyList = new List<string>(Keys.Values as string[]);
            }

            // Creating Request
            GetPublisherDataRequest request = new GetPublisherDataRequest { Keys = keyList };

            // Creating Code for Getting Publisher Data
            PlayFabAdminAPI.GetPublisherData(request,
            result =>
            {
                // Key Value Pairs Results
                List<string> keys = new List<string>(result.Data.Keys);
                Data_Keys.Values = keys.ToArray();

                // A dictionary's Values enumerate in the same order as its Keys, so Data_Values[i]
                // is the value for Data_Keys[i]. For example, data {"a":"1","b":"2"} yields
                // ["a","b"] and ["1","2"], in whatever order the dictionary gives them.
                List<string> values = new List<string>(result.Data.Values);
                Data_Values.Values = values.ToArray();

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Publisher Data was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Publisher Data! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
