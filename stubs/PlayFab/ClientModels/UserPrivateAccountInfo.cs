// Stand-in for ClientModels.UserPrivateAccountInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserPrivateAccountInfo
    {
        public string Email;
    }
}
