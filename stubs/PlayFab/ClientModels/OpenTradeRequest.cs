// Stand-in for ClientModels.OpenTradeRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class OpenTradeRequest
    {
        public List<string> AllowedPlayerIds;
        public List<string> OfferedInventoryInstanceIds;
        public List<string> RequestedCatalogItemIds;
    }
}
