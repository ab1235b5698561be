/*
 * Changes how a named player statistic is defined on PlayFab, namely its reset interval and its
 * aggregation method, when its PlayMaker state is entered. Only the statistic name comes from an
 * FSM variable; the two settings are enum fields chosen in the inspector. An FsmObject holds only
 * Unity objects, so the returned definition is wrapped in a newly created
 * WeltaLin.AdminModels.PlayerStatisticDefinition ScriptableObject before it is stored. Success
 * stores that wrapper and finishes; failure stores the error text and raises errorEvent.
 */
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
    public class PVUEActionsAdminUpdatePlayerStatisticDefinition : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;
        [Tooltip("Interval at which the values of the statistic for all " +
                 "players are reset (changes are effective at the next " +
                 "occurance of the new interval boundary).")]
        public StatisticResetIntervalOption versionChangeInterval;
        [Tooltip("The aggregation method to use in updating the statistic " +
                 "(defaults to last).")]
        public StatisticAggregationMethod aggregationMethod;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Updated statistic definition.")]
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
            // The name is read from the FSM at entry, while the two enums are passed exactly as
            // set in the inspector.
            UpdatePlayerStatisticDefinitionRequest requestCall = new UpdatePlayerStatisticDefinitionRequest()
            {
                StatisticName = statisticName.Value,
                VersionChangeInterval = versionChangeInterval,
                AggregationMethod = aggregationMethod,
            };
            PlayFab.PlayFabAdminAPI.UpdatePlayerStatisticDefinition(requestCall, result =>
            {
                // A fresh ScriptableObject is created on every successful call. The one previously
                // held in statisticDefinition is replaced, not reused.
                WeltaLin.AdminModels.PlayerStatisticDefinition resultStat = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticDefinition>();
                // The definition returned by the server is kept as-is inside the wrapper's field.
                resultStat.playerStatisticDefinition = result.Statistic;
                statisticDefinition.Value = resultStat;

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Updating Player Statistic Definitions was successful!");
                
                Finish();
            }, errorCall =>
            {
                // This is logged regardless of log. Finish is skipped, so the state waits on an
                // errorEvent transition.
                UnityEngine.Debug.Log("PVUELog - There was an error Updating Player Statistic Definitions! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
