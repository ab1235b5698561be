// Stand-in for AdminModels.PushNotificationRegistration of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class PushNotificationRegistration
    {
        public string NotificationEndpointARN;
        public PushNotificationPlatform Platform;
    }
}
