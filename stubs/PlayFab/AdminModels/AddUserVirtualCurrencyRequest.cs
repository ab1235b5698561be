// Stand-in for AdminModels.AddUserVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class AddUserVirtualCurrencyRequest
    {
        public int Amount;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
