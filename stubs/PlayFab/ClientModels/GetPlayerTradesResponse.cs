// Stand-in for ClientModels.GetPlayerTradesResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerTradesResponse
    {
        public List<TradeInfo> AcceptedTrades;
        public List<TradeInfo> OpenedTrades;
    }
}
