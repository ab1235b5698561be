// Stand-in for ServerModels.UserTitleInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ServerModels
{
    public class UserTitleInfo
    {
        public DateTime Created;
        public string DisplayName;
        public DateTime? FirstLogin;
        public bool? isBanned;
        public DateTime? LastLogin;
        public UserOrigination? Origination;
    }
}
