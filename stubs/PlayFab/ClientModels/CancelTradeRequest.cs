// Stand-in for ClientModels.CancelTradeRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class CancelTradeRequest
    {
        public string TradeId;
    }
}
