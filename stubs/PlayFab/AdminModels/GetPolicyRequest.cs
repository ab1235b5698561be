// Stand-in for AdminModels.GetPolicyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPolicyRequest
    {
        public string PolicyName;
    }
}
