// Stand-in for ClientModels.GetLeaderboardForUsersCharactersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetLeaderboardForUsersCharactersRequest
    {
        public int MaxResultsCount;
        public string StatisticName;
    }
}
