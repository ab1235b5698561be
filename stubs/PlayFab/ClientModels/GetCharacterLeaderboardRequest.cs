// Stand-in for ClientModels.GetCharacterLeaderboardRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetCharacterLeaderboardRequest
    {
        public string CharacterType;
        public int MaxResultsCount;
        public int StartPosition;
        public string StatisticName;
    }
}
