// Stand-in for ClientModels.UserTwitchInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserTwitchInfo
    {
        public string TwitchId;
        public string TwitchUserName;
    }
}
