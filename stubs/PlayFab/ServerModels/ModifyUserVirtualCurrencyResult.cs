// Stand-in for ServerModels.ModifyUserVirtualCurrencyResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ModifyUserVirtualCurrencyResult
    {
        public int Balance;
        public int BalanceChange;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
