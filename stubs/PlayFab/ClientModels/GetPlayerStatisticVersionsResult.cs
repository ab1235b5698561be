// Stand-in for ClientModels.GetPlayerStatisticVersionsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerStatisticVersionsResult
    {
        public List<PlayerStatisticVersion> StatisticVersions;
    }
}
