// Stand-in for AdminModels.UserXboxInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserXboxInfo
    {
        public string XboxUserId;
    }
}
