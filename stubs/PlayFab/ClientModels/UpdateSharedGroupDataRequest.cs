// Stand-in for ClientModels.UpdateSharedGroupDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class UpdateSharedGroupDataRequest
    {
        public Dictionary<string, string> Data;
        public List<string> KeysToRemove;
        public UserDataPermission Permission;
        public string SharedGroupId;
    }
}
