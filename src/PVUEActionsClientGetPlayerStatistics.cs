/*
 * Reads the local player's statistics from PlayFab when the state is entered, choosing between two
 * request shapes. If the names array is empty and the name-version field exists, it unwraps the
 * WeltaLin name-version objects and asks by name and version. Otherwise it sends the plain names.
 * Both paths handle the result the same way: each returned value is wrapped and stored in the
 * statistics array, then the action finishes. Failures write the error text and fire the error
 * event instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
using StatisticNameVersion = WeltaLin.ClientModels.StatisticNameVersion;
using StatisticValue = WeltaLin.ClientModels.StatisticValue;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the indicated statistics (current version and values for all statistics, if none are specified), for the local player.")]
    public class PVUEActionsClientGetPlayerStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Statistics to return (current version will be returned for each).")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray statisticNames;

        /// <summary>
        /// Consulted only when statisticNames is empty; any entries here are ignored as soon as at
        /// least one name is given.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to return, if StatisticNames is not set (only statistics which have a version matching that provided will be returned).")]
        [ArrayEditor(typeof(StatisticNameVersion), "", 0, 0, 65536)]
        public FsmArray statisticNameVersions;

        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticValue), "", 0, 0, 65536)]
        [Tooltip("User statistics for the requested user. (Read Only)")]
        public FsmArray statistics;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Example: names ["Score"] takes the else branch and sends StatisticNames = ["Score"].
            // Names [] with two name-version entries sends both pairs. A non-empty names array
            // always wins.
            if (statisticNames.Values.Length == 0 && statisticNameVersions != null)
            {
                // The FsmArray holds WeltaLin wrappers. Each wrapper's statisticNameVersion field
                // carries the PlayFab object that is actually placed in the request.
                StatisticNameVersion[] statisticNameVersionValues = statisticNameVersions.Values as StatisticNameVersion[];
                global::PlayFab.ClientModels.StatisticNameVersion[] newStatisticNameVersion = new global::PlayFab.ClientModels.StatisticNameVersion[statisticNameVersionValues.Length];

                for (int i = 0; i < newStatisticNameVersion.Length; i++)
                {
                    newStatisticNameVersion[i] = new global::PlayFab.ClientModels.StatisticNameVersion();
                    // The slot ends up holding the wrapper's PlayFab object itself, not the
                    // instance created on the line above.
                    newStatisticNameVersion[i] = statisticNameVersionValues[i].statisticNameVersion;
                }

                var request = new GetPlayerStatisticsRequest
                {
                    StatisticNameVersions = new List<global::PlayFab.ClientModels.StatisticNameVersion>(newStatisticNameVersion)
                };

                PlayFabClientAPI.GetPlayerStatistics(request, result =>
                {
                    // One wrapper is made per returned statistic, so the output array length
                    // always matches result.Statistics.Count, including zero.
                    StatisticValue[] data = new StatisticValue[result.Statistics.Count];
                    for (int i = 0; i < result.Statistics.Count; i++)
                    {
                        data[i] = ScriptableObject.CreateInstance<StatisticValue>();
                        data[i].statisticValue = result.Statistics[i];
                    }

                    statistics.Values = data;

                    if (log == true)
                    {
                        Debug.Log("PVUELog - Getting Player Statistics was successful (Client)!");
                    }

                    Finish();
                },
                errorCall =>
                {
                    Debug.Log("PVUELog - There was an error Getting Player Statistics (Client)! The error is: '" + errorCall.Error + "'!");

                    // The action is not finished here; the state can only move on through the
                    // transition bound to errorEvent.
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
            else
            {
                // Runs when names are given, or when the name-version field is null. In the second
                // case an empty names array sends an empty StatisticNames list.
                List<string> statisticNamesValues = new List<string>();

                for (int i = 0; i < statisticNames.Values.Length; i++)
                {
                    // An entry that is not a string becomes null through the as cast and is still
                    // added, so the list length always matches the input.
                    statisticNamesValues.Add(statisticNames.Values[i] as string);
                }

                var request = new GetPlayerStatisticsRequest
                {
                    StatisticNames = statisticNamesValues
                };

                PlayFabClientAPI.GetPlayerStatistics(request, result =>
                {
                    StatisticValue[] data = new StatisticValue[result.Statistics.Count];
                    for (int i = 0; i < result.Statistics.Count; i++)
                    {
                        data[i] = ScriptableObject.CreateInstance<StatisticValue>();
                        data[i].statisticValue = result.Statistics[i];
                    }

                    statistics.Values = data;

                    if (log == true)
                    {
                        Debug.Log("PVUELog - Getting Player Statistics was successful (Client)!");
                    }

                    Finish();
                },
                errorCall =>
                {
                    Debug.Log("PVUELog - There was an error Getting Player Statistics (Client)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
        }
    }
}
