// Stand-in for AdminModels.RefundPurchaseResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class RefundPurchaseResult
    {
        public string PurchaseStatus;
    }
}
