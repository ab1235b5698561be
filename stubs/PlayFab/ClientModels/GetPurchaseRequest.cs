// Stand-in for ClientModels.GetPurchaseRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetPurchaseRequest
    {
        public string OrderId;
    }
}
