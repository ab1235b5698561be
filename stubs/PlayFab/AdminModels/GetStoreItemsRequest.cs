// Stand-in for AdminModels.GetStoreItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetStoreItemsRequest
    {
        public string CatalogVersion;
        public string StoreId;
    }
}
