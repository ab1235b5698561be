// Stand-in for AdminModels.UserAndroidDeviceIdInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserAndroidDeviceIdInfo
    {
        public string AndroidDeviceId;
    }
}
