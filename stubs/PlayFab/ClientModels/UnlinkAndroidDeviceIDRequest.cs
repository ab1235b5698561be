// Stand-in for ClientModels.UnlinkAndroidDeviceIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UnlinkAndroidDeviceIDRequest
    {
        public string AndroidDeviceId;
    }
}
