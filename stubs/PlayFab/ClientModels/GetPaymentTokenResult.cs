// Stand-in for ClientModels.GetPaymentTokenResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetPaymentTokenResult
    {
        public string OrderId;
        public string ProviderToken;
    }
}
