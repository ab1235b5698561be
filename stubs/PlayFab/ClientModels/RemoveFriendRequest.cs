// Stand-in for ClientModels.RemoveFriendRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RemoveFriendRequest
    {
        public string FriendPlayFabId;
    }
}
