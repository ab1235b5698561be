// Stand-in for ClientModels.RegisterForIOSPushNotificationRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RegisterForIOSPushNotificationRequest
    {
        public string ConfirmationMessage;
        public string DeviceToken;
        public bool SendPushNotificationConfirmation;
    }
}
