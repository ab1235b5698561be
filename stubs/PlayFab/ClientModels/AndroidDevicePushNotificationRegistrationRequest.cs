// Stand-in for ClientModels.AndroidDevicePushNotificationRegistrationRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AndroidDevicePushNotificationRegistrationRequest
    {
        public string ConfirmationMessage;
        public string DeviceToken;
        public bool SendPushNotificationConfirmation;
    }
}
