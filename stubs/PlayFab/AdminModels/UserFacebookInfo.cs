// Stand-in for AdminModels.UserFacebookInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserFacebookInfo
    {
        public string FacebookId;
        public string FullName;
    }
}
