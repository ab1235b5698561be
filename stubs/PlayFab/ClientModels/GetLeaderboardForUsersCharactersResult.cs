// Stand-in for ClientModels.GetLeaderboardForUsersCharactersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetLeaderboardForUsersCharactersResult
    {
        public List<CharacterLeaderboardEntry> Leaderboard;
    }
}
