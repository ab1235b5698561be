// Stand-in for ClientModels.UserAndroidDeviceInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserAndroidDeviceInfo
    {
        public string AndroidDeviceId;
    }
}
