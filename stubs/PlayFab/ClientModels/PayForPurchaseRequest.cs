// Stand-in for ClientModels.PayForPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class PayForPurchaseRequest
    {
        public string Currency;
        public string OrderId;
        public string ProviderName;
        public string ProviderTransactionId;
    }
}
