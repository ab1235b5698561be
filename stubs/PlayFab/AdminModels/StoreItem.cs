// Stand-in for AdminModels.StoreItem of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class StoreItem
    {
        public string ItemId;
        public Dictionary<string, uint> RealCurrencyPrices;
        public Dictionary<string, uint> VirtualCurrencyPrices;
    }
}
