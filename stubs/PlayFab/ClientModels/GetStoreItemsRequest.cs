// Stand-in for ClientModels.GetStoreItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetStoreItemsRequest
    {
        public string CatalogVersion;
        public string StoreId;
    }
}
