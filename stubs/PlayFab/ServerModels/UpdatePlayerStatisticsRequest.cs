// Stand-in for ServerModels.UpdatePlayerStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class UpdatePlayerStatisticsRequest
    {
        public string PlayFabId;
        public List<StatisticUpdate> Statistics;
    }
}
