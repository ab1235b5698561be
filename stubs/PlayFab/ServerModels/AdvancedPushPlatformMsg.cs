// Stand-in for ServerModels.AdvancedPushPlatformMsg of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AdvancedPushPlatformMsg
    {
        public string Json;
        public PushNotificationPlatform Platform;
    }
}
