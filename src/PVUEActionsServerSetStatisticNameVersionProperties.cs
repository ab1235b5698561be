/*
 * Combines parallel arrays of statistic names and versions into statistic name-version models,
 * wraps each in a ScriptableObject and stores them in an FSM array. Entry i of both arrays becomes
 * item i. Versions are entered as FSM ints and converted to unsigned values.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Statistic Name Version.")]
    public class PVUEActionsServerSetStatisticNameVersionProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString[] statisticNames;
        /// <summary>
        /// Must have at least as many entries as statisticNames, because entries are matched by
        /// index.
        /// </summary>
        [RequiredField]
        [Tooltip("The version of the statistic to be returned.")]
        public FsmInt[] versions;//version of the statistic.


        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Statistics to return.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticNameVersion), "", 0, 0, 65536)]
        public FsmArray statisticNameVersions;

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
            // Sizes come from statisticNames alone; extra versions are ignored, and too few make
            // the loop throw IndexOutOfRangeException.
            global::PlayFab.ServerModels.StatisticNameVersion[] statisticsNameVersion = new global::PlayFab.ServerModels.StatisticNameVersion[statisticNames.Length];
            StatisticNameVersion[] statisticNameVersionRequest = new StatisticNameVersion[statisticNames.Length];

            for (int i = 0; i < statisticNames.Length; i++)
            {
                statisticsNameVersion[i] = new global::PlayFab.ServerModels.StatisticNameVersion();
                statisticsNameVersion[i].StatisticName = statisticNames[i].Value;
                // Convert.ToUInt32 maps 3 to 3 but throws OverflowException for -1, which stops
                // the action before anything is stored.
                statisticsNameVersion[i].Version = Convert.ToUInt32(versions[i].Value);

                statisticNameVersionRequest[i] = ScriptableObject.CreateInstance<StatisticNameVersion>();
                // The wrapper points at the model built in this iteration, the same instance held
                // in statisticsNameVersion.
                statisticNameVersionRequest[i].statisticNameVersion = statisticsNameVersion[i];
            }

            statisticNameVersions.Values = statisticNameVersionRequest;
            Finish();
        }
    }
}
