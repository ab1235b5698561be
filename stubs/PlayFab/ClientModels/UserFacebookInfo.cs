// Stand-in for ClientModels.UserFacebookInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserFacebookInfo
    {
        public string FacebookId;
        public string FullName;
    }
}
