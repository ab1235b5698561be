/*
 * Builds statistic update models from parallel arrays of names, values and optional versions,
 * wraps each in a ScriptableObject and stores them in an FSM array. Entry i of each array belongs
 * to the statistic at statisticNames[i]. Versions are optional per entry, while every name needs a
 * value.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Statistic Update.")]
    public class PVUEActionsServerSetStatisticUpdateProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString[] statisticNames;
        /// <summary>
        /// Needs at least as many entries as statisticNames; unlike versions, a missing value
        /// throws.
        /// </summary>
        [RequiredField]
        [Tooltip("Statistic value for the player.")]
        public FsmInt[] values;
        /// <summary>
        /// A missing entry sends a null version; an entry left at 0 gives version 0.
        /// </summary>
        [Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. Null when setting the statistic value for the first time.")]
        public FsmInt[] versions;


        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Statistics to return.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticUpdate), "", 0, 0, 65536)]
        public FsmArray statistics;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both arrays are sized by statisticNames, which sets how many updates are produced.
            global::PlayFab.ServerModels.StatisticUpdate[] statisticsUpdate = new global::PlayFab.ServerModels.StatisticUpdate[statisticNames.Length];
            StatisticUpdate[] statisticUpdateRequest = new StatisticUpdate[statisticNames.Length];

            for (int i = 0; i < statisticNames.Length; i++)
            {
                statisticsUpdate[i] = new global::PlayFab.ServerModels.StatisticUpdate();
                statisticsUpdate[i].StatisticName = statisticNames[i].Value;
                // Convert.ToUInt32 throws for negative numbers. A missing versions entry leaves the
                // version null, as for a first write.
                statisticsUpdate[i].Version = (versions != null && i < versions.Length) ? (uint?)Convert.ToUInt32(versions[i].Value) : null;
                // For example, names ["xp","gold"], values [10,5] and versions [2] give xp with
                // value 10 and version 2, and gold with value 5 and a null version.
                statisticsUpdate[i].Value = values[i].Value;

                statisticUpdateRequest[i] = ScriptableObject.CreateInstance<StatisticUpdate>();
                statisticUpdateRequest[i].statisticUpdate = statisticsUpdate[i];
            }

            // The whole FSM array is replaced with this run's updates.
            statistics.Values = statisticUpdateRequest;
            Finish();
        }
    }
}
