// Stand-in for ClientModels.UserCustomIdInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserCustomIdInfo
    {
        public string CustomId;
    }
}
