// Stand-in for ServerModels.SendPushNotificationRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class SendPushNotificationRequest
    {
        public List<AdvancedPushPlatformMsg> AdvancedPlatformDelivery;
        public string Message;
        public PushNotificationPackage Package;
        public string Recipient;
        public string Subject;
        public List<PushNotificationPlatform> TargetPlatforms;
    }
}
