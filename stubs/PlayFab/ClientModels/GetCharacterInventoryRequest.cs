// Stand-in for ClientModels.GetCharacterInventoryRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetCharacterInventoryRequest
    {
        public string CatalogVersion;
        public string CharacterId;
    }
}
