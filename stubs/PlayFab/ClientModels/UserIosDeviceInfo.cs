// Stand-in for ClientModels.UserIosDeviceInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserIosDeviceInfo
    {
        public string IosDeviceId;
    }
}
