// Stand-in for ServerModels.GetFriendLeaderboardRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetFriendLeaderboardRequest
    {
        public bool IncludeFacebookFriends;
        public bool IncludeSteamFriends;
        public int MaxResultsCount;
        public string PlayFabId;
        public int StartPosition;
        public string StatisticName;
    }
}
