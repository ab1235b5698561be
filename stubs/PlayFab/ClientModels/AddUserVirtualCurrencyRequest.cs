// Stand-in for ClientModels.AddUserVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AddUserVirtualCurrencyRequest
    {
        public int Amount;
        public string VirtualCurrency;
    }
}
