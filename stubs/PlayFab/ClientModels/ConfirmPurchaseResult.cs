// Stand-in for ClientModels.ConfirmPurchaseResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class ConfirmPurchaseResult
    {
        public List<ItemInstance> Items;
        public string OrderId;
        public DateTime PurchaseDate;
    }
}
