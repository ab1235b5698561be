// Stand-in for ClientModels.PurchaseItemRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class PurchaseItemRequest
    {
        public string CatalogVersion;
        public string CharacterId;
        public string ItemId;
        public int Price;
        public string StoreId;
        public string VirtualCurrency;
    }
}
