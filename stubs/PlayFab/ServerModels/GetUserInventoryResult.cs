// Stand-in for ServerModels.GetUserInventoryResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetUserInventoryResult
    {
        public List<ItemInstance> Inventory;
        public string PlayFabId;
        public Dictionary<string, int> VirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
    }
}
