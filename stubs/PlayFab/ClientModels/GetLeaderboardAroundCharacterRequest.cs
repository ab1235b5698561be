// Stand-in for ClientModels.GetLeaderboardAroundCharacterRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetLeaderboardAroundCharacterRequest
    {
        public string CharacterId;
        public string CharacterType;
        public int MaxResultsCount;
        public string StatisticName;
    }
}
