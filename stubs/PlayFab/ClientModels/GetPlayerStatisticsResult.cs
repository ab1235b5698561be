// Stand-in for ClientModels.GetPlayerStatisticsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerStatisticsResult
    {
        public List<StatisticValue> Statistics;
    }
}
