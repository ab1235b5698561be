// Stand-in for ClientModels.PurchaseItemResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class PurchaseItemResult
    {
        public List<ItemInstance> Items;
    }
}
