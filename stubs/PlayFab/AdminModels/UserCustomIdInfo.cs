// Stand-in for AdminModels.UserCustomIdInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserCustomIdInfo
    {
        public string CustomId;
    }
}
