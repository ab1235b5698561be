// Stand-in for ServerModels.ModifyCharacterVirtualCurrencyResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ModifyCharacterVirtualCurrencyResult
    {
        public int Balance;
        public string VirtualCurrency;
    }
}
