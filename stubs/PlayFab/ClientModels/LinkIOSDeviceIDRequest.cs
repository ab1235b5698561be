// Stand-in for ClientModels.LinkIOSDeviceIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkIOSDeviceIDRequest
    {
        public string DeviceId;
        public string DeviceModel;
        public string OS;
    }
}
