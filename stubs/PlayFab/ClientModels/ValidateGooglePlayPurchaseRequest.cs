// Stand-in for ClientModels.ValidateGooglePlayPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ValidateGooglePlayPurchaseRequest
    {
        public string CurrencyCode;
        public uint PurchasePrice;
        public string ReceiptJson;
        public string Signature;
    }
}
