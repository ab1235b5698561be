// Stand-in for ServerModels.GetPlayerStatisticVersionsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayerStatisticVersionsResult
    {
        public List<PlayerStatisticVersion> StatisticVersions;
    }
}
