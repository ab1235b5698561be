/*
 * A PlayMaker action fetches a player's statistics through the PlayFab server API. OnEnter unwraps
 * the ScriptableObject StatisticNameVersion entries into SDK objects, copies the name list, and
 * sends both lists with the player ID. On success it echoes the returned PlayFab ID, wraps each
 * returned StatisticValue in a new ScriptableObject for the statistics array and calls Finish; on
 * failure it logs, stores the error text and sends errorEvent.
 */
namespace HutongGames.PlayMaker.Actions
{
	using System.Collections.Generic;
	using UnityEngine;
    using HutongGames.PlayMaker;
    using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;

	// Get Player Statistics
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the current version and values for the indicated statistics, for the local player.")]
    public class PVUEActionsServerGetPlayerStatistics : FsmStateAction
    {
        /// <summary>
        /// Sent as PlayFabId; RequiredField has the editor flag it when unset.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("User for whom statistics are being requested.")]
        public FsmString playfabID;

        /// <summary>
        /// Always sent as a list, empty when the array is empty, never null.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Statistics to return (current version will be returned for each).")]
        public FsmArray statisticNames;

        /// <summary>
        /// Holds wrapper objects; OnEnter sends the SDK object stored inside each one.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.StatisticNameVersion))]
        [Tooltip("Statistics to return, if StatisticNames is not set (only statistics which have a version matching that provided will be returned).")]
        public FsmArray statisticNameVersions;

        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose statistics are being returned.")]
        public FsmString playfabIDResponse;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.StatisticValue))]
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
            // The as-cast gives null if the array's backing storage is not an array of these
            // wrappers, and reading Length on the next line then throws NullReferenceException.
            WeltaLin.ServerModels.StatisticNameVersion[] statisticNameVersionsTemp = statisticNameVersions.Values as WeltaLin.ServerModels.StatisticNameVersion[];
            PlayFab.ServerModels.StatisticNameVersion[] statisticNameVersionsTempList = new PlayFab.ServerModels.StatisticNameVersion[statisticNameVersionsTemp.Length];
            
            // Unwraps by index: entry i of the request list is the statisticNameVersion field of
            // wrapper i, so two wrappers give a two-item list in the same order.
            for (int i = 0; i < statisticNameVersionsTempList.Length; i++)
            {
                statisticNameVersionsTempList[i] = new PlayFab.ServerModels.StatisticNameVersion();
                statisticNameVersionsTempList[i] = statisticNameVersionsTemp[i].statisticNameVersion;
            }

            // Same cast rule for names: a non-string[] backing array makes the List constructor
            // throw ArgumentNullException.
            List<string> statisticNamesTemp = new List<string>(statisticNames.Values as string[]);

            // Both lists go into every request, empty rather than null when nothing is set.
            GetPlayerStatisticsRequest getPlayerStatisticsRequest = new GetPlayerStatisticsRequest
            { 
                PlayFabId = playfabID.Value,
                StatisticNames = statisticNamesTemp,
                StatisticNameVersions = new List<PlayFab.ServerModels.StatisticNameVersion>(statisticNameVersionsTempList)
            };

            PlayFabServerAPI.GetPlayerStatistics(getPlayerStatisticsRequest,
            result =>
            {
                playfabIDResponse.Value = result.PlayFabId;

                // Sized to the returned count, so zero statistics still replaces statistics with
                // an empty array.
                WeltaLin.ServerModels.StatisticValue[] resultList = new WeltaLin.ServerModels.StatisticValue[result.Statistics.Count];
                for (int i = 0; i < result.Statistics.Count; i++)
                {
                    // Each result gets a new wrapper holding the SDK StatisticValue by reference.
                    resultList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.StatisticValue>();
                    resultList[i].statisticValue = result.Statistics[i];
                }

                statistics.Values = resultList;
                
                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Statistics was successful (Server)!");
                }

                // Reached only on success, after both outputs are written.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // error is set before the event so the next state can read it.
                Fsm.Event(errorEvent);
            });
        }
    }
}
