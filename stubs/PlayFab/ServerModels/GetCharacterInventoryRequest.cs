// Stand-in for ServerModels.GetCharacterInventoryRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetCharacterInventoryRequest
    {
        public string CatalogVersion;
        public string CharacterId;
        public string PlayFabId;
    }
}
