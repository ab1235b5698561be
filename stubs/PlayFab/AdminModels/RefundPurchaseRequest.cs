// Stand-in for AdminModels.RefundPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class RefundPurchaseRequest
    {
        public string OrderId;
        public string PlayFabId;
        public string Reason;
    }
}
