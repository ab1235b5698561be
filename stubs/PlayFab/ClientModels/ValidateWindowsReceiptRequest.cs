// Stand-in for ClientModels.ValidateWindowsReceiptRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ValidateWindowsReceiptRequest
    {
        public string CatalogVersion;
        public string CurrencyCode;
        public uint PurchasePrice;
        public string Receipt;
    }
}
