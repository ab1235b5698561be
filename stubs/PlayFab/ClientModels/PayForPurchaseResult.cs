// Stand-in for ClientModels.PayForPurchaseResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class PayForPurchaseResult
    {
        public uint CreditApplied;
        public string OrderId;
        public string ProviderData;
        public string PurchaseConfirmationPageURL;
        public string PurchaseCurrency;
        public uint PurchasePrice;
        public TransactionStatus Status;
        public Dictionary<string, int> VCAmount;
        public Dictionary<string, int> VirtualCurrency;
    }
}
