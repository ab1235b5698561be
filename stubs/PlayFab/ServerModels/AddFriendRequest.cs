// Stand-in for ServerModels.AddFriendRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AddFriendRequest
    {
        public string FriendEmail;
        public string FriendPlayFabId;
        public string FriendTitleDisplayName;
        public string FriendUsername;
        public string PlayFabId;
    }
}
