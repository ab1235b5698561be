// Stand-in for ServerModels.GetLeaderboardForUsersCharactersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetLeaderboardForUsersCharactersRequest
    {
        public int MaxResultsCount;
        public string PlayFabId;
        public string StatisticName;
    }
}
