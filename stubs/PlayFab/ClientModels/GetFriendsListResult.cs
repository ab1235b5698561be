// Stand-in for ClientModels.GetFriendsListResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetFriendsListResult
    {
        public List<FriendInfo> Friends;
    }
}
