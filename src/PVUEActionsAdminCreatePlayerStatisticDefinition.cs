using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
    public class PVUEActionsAdminCreatePlayerStatisticDefinition : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        [Tooltip("Interval at which the values of the statistic for all players are reset (changes are effective at the next occurance of the new interval boundary).")]
        public StatisticResetIntervalOption versionChangeInterval;

        [Tooltip("The aggregation method to use in updating the statistic (defaults to last).")]
        public StatisticAggregationMethod aggregationMethod;


        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [Tooltip("Created statistic definition.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmObject statisticDefinition;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new CreatePlayerStatisticDefinitionRequest { StatisticName = statisticName.Value, VersionChangeInterval = versionChangeInterval, AggregationMethod = aggregationMethod };
            PlayFab.PlayFabAdminAPI.CreatePlayerStatisticDefinition(request,
            result =>
            {
                WeltaLin.AdminModels.PlayerStatisticDefinition tmpStatisticDefinition = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticDefinition>();
                tmpStatisticDefinition.playerStatisticDefinition = result.Statistic;
                statisticDefinition.Value = tmpStatisticDefinition;
                if (log == true)
                {
                    Debug.Log("PVUELog - Creating Player Statistic Definition was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Creating Player Statistic Definition! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
