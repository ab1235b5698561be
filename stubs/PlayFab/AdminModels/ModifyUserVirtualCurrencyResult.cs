// Stand-in for AdminModels.ModifyUserVirtualCurrencyResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ModifyUserVirtualCurrencyResult
    {
        public int Balance;
        public int BalanceChange;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
