// Stand-in for ServerModels.RemoveSharedGroupMembersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class RemoveSharedGroupMembersRequest
    {
        public List<string> PlayFabIds;
        public string SharedGroupId;
    }
}
