// Stand-in for ServerModels.GetLeaderboardRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetLeaderboardRequest
    {
        public int MaxResultsCount;
        public int StartPosition;
        public string StatisticName;
    }
}
