// Stand-in for ServerModels.SubtractUserVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SubtractUserVirtualCurrencyRequest
    {
        public int Amount;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
