// Stand-in for ClientModels.GetPurchaseResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ClientModels
{
    public class GetPurchaseResult
    {
        public string OrderId;
        public string PaymentProvider;
        public DateTime PurchaseDate;
        public string TransactionId;
        public string TransactionStatus;
    }
}
