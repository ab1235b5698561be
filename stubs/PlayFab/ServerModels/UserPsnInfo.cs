// Stand-in for ServerModels.UserPsnInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class UserPsnInfo
    {
        public string PsnAccountId;
        public string PsnOnlineId;
    }
}
