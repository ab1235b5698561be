// Stand-in for ServerModels.GetFriendsListRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetFriendsListRequest
    {
        public bool IncludeFacebookFriends;
        public bool IncludeSteamFriends;
        public string PlayFabId;
        public PlayerProfileViewConstraints ProfileConstraints;
    }
}
