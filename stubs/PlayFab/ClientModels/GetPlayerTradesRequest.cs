// Stand-in for ClientModels.GetPlayerTradesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetPlayerTradesRequest
    {
        public TradeStatus? StatusFilter;
    }
}
