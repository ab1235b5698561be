// Stand-in for ServerModels.GetPlayerStatisticsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayerStatisticsResult
    {
        public string PlayFabId;
        public List<StatisticValue> Statistics;
    }
}
