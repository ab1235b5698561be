// Stand-in for ClientModels.GetLeaderboardRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetLeaderboardRequest
    {
        public int MaxResultsCount;
        public int StartPosition;
        public string StatisticName;
    }
}
