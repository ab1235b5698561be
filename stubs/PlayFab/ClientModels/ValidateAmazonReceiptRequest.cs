// Stand-in for ClientModels.ValidateAmazonReceiptRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ValidateAmazonReceiptRequest
    {
        public string CatalogVersion;
        public string CurrencyCode;
        public int PurchasePrice;
        public string ReceiptId;
        public string UserId;
    }
}
