// Stand-in for ServerModels.PushNotificationPlatform of the PlayFab SDK, which is not available
// here: only the values that src/ uses.
namespace PlayFab.ServerModels
{
    public enum PushNotificationPlatform
    {
        ApplePushNotificationService,
        GoogleCloudMessaging
    }
}
