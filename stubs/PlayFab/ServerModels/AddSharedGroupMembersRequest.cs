// Stand-in for ServerModels.AddSharedGroupMembersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class AddSharedGroupMembersRequest
    {
        public List<string> PlayFabIds;
        public string SharedGroupId;
    }
}
