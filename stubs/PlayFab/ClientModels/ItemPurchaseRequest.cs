// Stand-in for ClientModels.ItemPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class ItemPurchaseRequest
    {
        public string Annotation;
        public string ItemId;
        public uint Quantity;
        public List<string> UpgradeFromItems;
    }
}
