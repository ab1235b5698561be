// Stand-in for ClientModels.PaymentOption of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class PaymentOption
    {
        public string Currency;
        public uint? Price;
        public string ProviderName;
        public uint? StoreCredit;
    }
}
