// Stand-in for ServerModels.GetPlayerStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayerStatisticsRequest
    {
        public string PlayFabId;
        public List<string> StatisticNames;
        public List<StatisticNameVersion> StatisticNameVersions;
    }
}
