/*
 * A PlayMaker action asks the PlayFab server API for the version history of a named statistic.
 * OnEnter sends the request and returns without finishing; on success each returned
 * PlayerStatisticVersion is wrapped in a new ScriptableObject, the wrappers replace
 * statisticVersions, and Finish is called. On failure the error is logged, copied into error, and
 * errorEvent is sent.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
    using HutongGames.PlayMaker;
    using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;

	// Get Player Statistic Versions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsServerGetPlayerStatisticVersions : FsmStateAction
    {
        /// <summary>
        /// Sent as is; an empty or null name is not checked here.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerStatisticVersion))]
        [Tooltip("Version change history of the statistic. (Read Only)")]
        [UIHint(UIHint.Variable)]
        public FsmArray statisticVersions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            GetPlayerStatisticVersionsRequest getPlayerStatisticVersionsRequest = new GetPlayerStatisticVersionsRequest
            {
                StatisticName = statisticName.Value
            };

            PlayFabServerAPI.GetPlayerStatisticVersions(getPlayerStatisticVersionsRequest,
            result =>
            {
                // Sized to the returned count, so a result with no versions still replaces the old
                // contents with an empty array.
                WeltaLin.ServerModels.PlayerStatisticVersion[] resultList = new WeltaLin.ServerModels.PlayerStatisticVersion[result.StatisticVersions.Count];
                
                for (int i = 0; i < result.StatisticVersions.Count; i++)
                {
                    // A new wrapper per version, holding the SDK object by reference in
                    // playerStatisticVersion.
                    resultList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerStatisticVersion>();
                    resultList[i].playerStatisticVersion = result.StatisticVersions[i];
                }

                statisticVersions.Values = resultList;
                
                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Statistic Versions was successful!");
                }
                
                // Finish only on success; the error path leaves through errorEvent instead.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
