// Stand-in for ServerModels.GetLeaderboardAroundUserResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetLeaderboardAroundUserResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }
}
