// Stand-in for ServerModels.GrantCharacterToUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GrantCharacterToUserRequest
    {
        public string CharacterName;
        public string CharacterType;
        public string PlayFabId;
    }
}
