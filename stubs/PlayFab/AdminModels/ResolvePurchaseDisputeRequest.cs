// Stand-in for AdminModels.ResolvePurchaseDisputeRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResolvePurchaseDisputeRequest
    {
        public string OrderId;
        public ResolutionOutcome Outcome;
        public string PlayFabId;
        public string Reason;
    }
}
