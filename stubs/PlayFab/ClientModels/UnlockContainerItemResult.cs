// Stand-in for ClientModels.UnlockContainerItemResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class UnlockContainerItemResult
    {
        public List<ItemInstance> GrantedItems;
        public string UnlockedItemInstanceId;
        public string UnlockedWithItemInstanceId;
        public Dictionary<string, uint> VirtualCurrency;
    }
}
