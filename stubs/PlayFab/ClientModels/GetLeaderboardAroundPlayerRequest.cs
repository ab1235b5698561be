// Stand-in for ClientModels.GetLeaderboardAroundPlayerRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetLeaderboardAroundPlayerRequest
    {
        public int MaxResultsCount;
        public string PlayFabId;
        public PlayerProfileViewConstraints ProfileConstraints;
        public string StatisticName;
        public int? Version;
    }
}
