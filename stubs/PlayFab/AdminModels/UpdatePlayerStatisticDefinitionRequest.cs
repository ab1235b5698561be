// Stand-in for AdminModels.UpdatePlayerStatisticDefinitionRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdatePlayerStatisticDefinitionRequest
    {
        public StatisticAggregationMethod AggregationMethod;
        public string StatisticName;
        public StatisticResetIntervalOption VersionChangeInterval;
    }
}
