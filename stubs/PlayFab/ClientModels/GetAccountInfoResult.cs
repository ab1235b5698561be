// Stand-in for ClientModels.GetAccountInfoResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetAccountInfoResult
    {
        public UserAccountInfo AccountInfo;
    }
}
