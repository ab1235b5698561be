// Stand-in for ServerModels.RemoveFriendRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class RemoveFriendRequest
    {
        public string FriendPlayFabId;
        public string PlayFabId;
    }
}
