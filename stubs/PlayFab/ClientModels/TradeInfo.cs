// Stand-in for ClientModels.TradeInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class TradeInfo
    {
        public List<string> AcceptedInventoryInstanceIds;
        public string AcceptedPlayerId;
        public List<string> AllowedPlayerIds;
        public DateTime? CancelledAt;
        public DateTime? FilledAt;
        public DateTime? InvalidatedAt;
        public List<string> OfferedCatalogItemIds;
        public List<string> OfferedInventoryInstanceIds;
        public string OfferingPlayerId;
        public DateTime? OpenedAt;
        public List<string> RequestedCatalogItemIds;
        public string Status;
        public string TradeId;
    }
}
