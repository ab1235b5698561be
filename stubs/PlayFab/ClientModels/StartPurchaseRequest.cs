// Stand-in for ClientModels.StartPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class StartPurchaseRequest
    {
        public string CatalogVersion;
        public List<ItemPurchaseRequest> Items;
        public string StoreId;
    }
}
