// Stand-in for ClientModels.GrantCharacterToUserResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GrantCharacterToUserResult
    {
        public string CharacterId;
        public string CharacterType;
        public bool Result;
    }
}
