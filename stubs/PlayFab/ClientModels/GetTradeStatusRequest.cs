// Stand-in for ClientModels.GetTradeStatusRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetTradeStatusRequest
    {
        public string OfferingPlayerId;
        public string TradeId;
    }
}
