// Stand-in for ClientModels.UserPsnInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserPsnInfo
    {
        public string PsnAccountId;
        public string PsnOnlineId;
    }
}
