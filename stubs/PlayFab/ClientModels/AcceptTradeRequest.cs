// Stand-in for ClientModels.AcceptTradeRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class AcceptTradeRequest
    {
        public List<string> AcceptedInventoryInstanceIds;
        public string OfferingPlayerId;
        public string TradeId;
    }
}
