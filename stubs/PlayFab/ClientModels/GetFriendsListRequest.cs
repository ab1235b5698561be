// Stand-in for ClientModels.GetFriendsListRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetFriendsListRequest
    {
        public bool IncludeFacebookFriends;
        public bool IncludeSteamFriends;
    }
}
