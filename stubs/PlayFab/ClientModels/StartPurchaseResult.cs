// Stand-in for ClientModels.StartPurchaseResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class StartPurchaseResult
    {
        public List<CartItem> Contents;
        public string OrderId;
        public List<PaymentOption> PaymentOptions;
        public Dictionary<string, int> VirtualCurrencyBalances;
    }
}
