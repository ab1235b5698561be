// Stand-in for AdminModels.VirtualCurrencyData of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class VirtualCurrencyData
    {
        public string CurrencyCode;
        public string DisplayName;
        public int? InitialDeposit;
        public int? RechargeMax;
        public int? RechargeRate;
    }
}
