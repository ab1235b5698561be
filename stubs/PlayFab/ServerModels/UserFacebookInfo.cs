// Stand-in for ServerModels.UserFacebookInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class UserFacebookInfo
    {
        public string FacebookId;
        public string FullName;
    }
}
