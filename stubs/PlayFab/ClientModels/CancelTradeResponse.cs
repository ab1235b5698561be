// Stand-in for ClientModels.CancelTradeResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class CancelTradeResponse
    {
        public TradeInfo Trade;
    }
}
