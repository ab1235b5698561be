// Stand-in for ServerModels.RevokeInventoryItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class RevokeInventoryItemsRequest
    {
        public List<RevokeInventoryItem> Items;
    }
}
