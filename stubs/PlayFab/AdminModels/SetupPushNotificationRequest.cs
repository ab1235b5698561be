// Stand-in for AdminModels.SetupPushNotificationRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SetupPushNotificationRequest
    {
        public string Credential;
        public string Key;
        public string Name;
        public bool OverwriteOldARN;
        public PushSetupPlatform Platform;
    }
}
