// Stand-in for ClientModels.AddFriendResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AddFriendResult
    {
        public bool Created;
    }
}
