// Stand-in for ClientModels.LoginResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ClientModels
{
    public class LoginResult
    {
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
        public DateTime LastLoginTime;
        public bool NewlyCreated;
        public string PlayFabId;
        public string SessionTicket;
        public UserSettings SettingsForUser;
    }
}
