// Stand-in for ServerModels.PushNotificationRegistration of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class PushNotificationRegistration
    {
        public string NotificationEndpointARN;
        public PushNotificationPlatform Platform;
    }
}
