// Stand-in for ClientModels.FriendInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class FriendInfo
    {
        public string CurrentMatchmakerLobbyId;
        public UserFacebookInfo FacebookInfo;
        public string FriendPlayFabId;
        public UserGameCenterInfo GameCenterInfo;
        public PlayerProfileModel Profile;
        public UserSteamInfo SteamInfo;
        public List<string> Tags;
        public string TitleDisplayName;
        public string Username;
    }
}
