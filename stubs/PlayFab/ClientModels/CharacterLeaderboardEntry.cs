// Stand-in for ClientModels.CharacterLeaderboardEntry of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class CharacterLeaderboardEntry
    {
        public string CharacterId;
        public string CharacterName;
        public string CharacterType;
        public string DisplayName;
        public string PlayFabId;
        public int Position;
        public int StatValue;
    }
}
