// Stand-in for ClientModels.GetCatalogItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetCatalogItemsRequest
    {
        public string CatalogVersion;
    }
}
