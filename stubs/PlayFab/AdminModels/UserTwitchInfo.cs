// Stand-in for AdminModels.UserTwitchInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserTwitchInfo
    {
        public string TwitchId;
        public string TwitchUserName;
    }
}
