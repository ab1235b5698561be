// Stand-in for ServerModels.PushNotificationPackage of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class PushNotificationPackage
    {
        public int Badge;
        public string CustomData;
        public string Icon;
        public string Message;
        public string Sound;
        public string Title;
    }
}
