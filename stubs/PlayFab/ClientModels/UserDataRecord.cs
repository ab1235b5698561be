// Stand-in for ClientModels.UserDataRecord of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ClientModels
{
    public class UserDataRecord
    {
        public DateTime LastUpdated;
        public UserDataPermission Permission;
        public string Value;
    }
}
