// Stand-in for ServerModels.AddUserVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AddUserVirtualCurrencyRequest
    {
        public int Amount;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
