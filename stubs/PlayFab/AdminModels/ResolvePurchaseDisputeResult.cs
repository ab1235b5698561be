// Stand-in for AdminModels.ResolvePurchaseDisputeResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResolvePurchaseDisputeResult
    {
        public string PurchaseStatus;
    }
}
