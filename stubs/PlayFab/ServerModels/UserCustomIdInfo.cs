// Stand-in for ServerModels.UserCustomIdInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class UserCustomIdInfo
    {
        public string CustomId;
    }
}
