// Stand-in for ServerModels.GetLeaderboardAroundUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetLeaderboardAroundUserRequest
    {
        public int MaxResultsCount;
        public string PlayFabId;
        public string StatisticName;
    }
}
