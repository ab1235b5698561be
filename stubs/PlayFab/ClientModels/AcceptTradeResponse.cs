// Stand-in for ClientModels.AcceptTradeResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AcceptTradeResponse
    {
        public TradeInfo Trade;
    }
}
