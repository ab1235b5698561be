// Stand-in for ClientModels.GetLeaderboardAroundCharacterResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetLeaderboardAroundCharacterResult
    {
        public List<CharacterLeaderboardEntry> Leaderboard;
    }
}
