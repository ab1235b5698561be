// Stand-in for ClientModels.GetTradeStatusResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetTradeStatusResponse
    {
        public TradeInfo Trade;
    }
}
