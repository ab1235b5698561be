// Stand-in for ClientModels.ModifyUserVirtualCurrencyResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ModifyUserVirtualCurrencyResult
    {
        public int Balance;
        public int BalanceChange;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
