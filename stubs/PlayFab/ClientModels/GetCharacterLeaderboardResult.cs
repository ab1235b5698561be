// Stand-in for ClientModels.GetCharacterLeaderboardResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetCharacterLeaderboardResult
    {
        public List<CharacterLeaderboardEntry> Leaderboard;
    }
}
