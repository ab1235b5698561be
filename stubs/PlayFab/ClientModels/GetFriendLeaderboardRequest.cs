// Stand-in for ClientModels.GetFriendLeaderboardRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetFriendLeaderboardRequest
    {
        public bool IncludeFacebookFriends;
        public bool IncludeSteamFriends;
        public int MaxResultsCount;
        public int StartPosition;
        public string StatisticName;
    }
}
