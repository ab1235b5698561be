// Stand-in for ClientModels.GrantCharacterToUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GrantCharacterToUserRequest
    {
        public string CatalogVersion;
        public string CharacterName;
        public string ItemId;
    }
}
