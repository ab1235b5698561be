// Stand-in for ClientModels.GetFriendLeaderboardAroundPlayerRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetFriendLeaderboardAroundPlayerRequest
    {
        public bool IncludeFacebookFriends;
        public bool IncludeSteamFriends;
        public int? MaxResultsCount;
        public string PlayFabId;
        public string StatisticName;
    }
}
