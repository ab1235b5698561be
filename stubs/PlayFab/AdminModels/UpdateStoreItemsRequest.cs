// Stand-in for AdminModels.UpdateStoreItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdateStoreItemsRequest
    {
        public string CatalogVersion;
        public List<StoreItem> Store;
        public string StoreId;
    }
}
