// Stand-in for AdminModels.CreatePlayerStatisticDefinitionRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CreatePlayerStatisticDefinitionRequest
    {
        public StatisticAggregationMethod AggregationMethod;
        public string StatisticName;
        public StatisticResetIntervalOption VersionChangeInterval;
    }
}
