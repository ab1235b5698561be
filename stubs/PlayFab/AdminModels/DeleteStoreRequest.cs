// Stand-in for AdminModels.DeleteStoreRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class DeleteStoreRequest
    {
        public string CatalogVersion;
        public string StoreId;
    }
}
