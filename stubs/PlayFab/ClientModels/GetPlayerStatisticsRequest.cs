// Stand-in for ClientModels.GetPlayerStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerStatisticsRequest
    {
        public List<string> StatisticNames;
        public List<StatisticNameVersion> StatisticNameVersions;
    }
}
