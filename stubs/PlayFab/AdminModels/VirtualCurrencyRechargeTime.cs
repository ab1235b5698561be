// Stand-in for AdminModels.VirtualCurrencyRechargeTime of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class VirtualCurrencyRechargeTime
    {
    }
}
