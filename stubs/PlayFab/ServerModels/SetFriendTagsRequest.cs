// Stand-in for ServerModels.SetFriendTagsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class SetFriendTagsRequest
    {
        public string FriendPlayFabId;
        public string PlayFabId;
        public List<string> Tags;
    }
}
