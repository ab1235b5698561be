// Stand-in for AdminModels.UserAccountInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.AdminModels
{
    public class UserAccountInfo
    {
        public UserAndroidDeviceIdInfo AndroidDeviceInfo;
        public DateTime Created;
        public UserCustomIdInfo CustomIdInfo;
        public UserFacebookInfo FacebookInfo;
        public UserGameCenterInfo GameCenterInfo;
        public UserGoogleInfo GoogleInfo;
        public UserIosDeviceIdInfo IosDeviceInfo;
        public UserKongregateInfo KongregateInfo;
        public string PlayFabId;
        public UserPrivateAccountInfo PrivateInfo;
        public UserPsnInfo PsnInfo;
        public UserSteamInfo SteamInfo;
        public UserTitleInfo TitleInfo;
        public UserTwitchInfo TwitchInfo;
        public string Username;
        public UserXboxInfo XboxInfo;
    }
}
