// Stand-in for ServerModels.GetCatalogItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetCatalogItemsRequest
    {
        public string CatalogVersion;
    }
}
