// Stand-in for ClientModels.UserSettings of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserSettings
    {
        public bool GatherDeviceInfo;
        public bool NeedsAttribution;
    }
}
