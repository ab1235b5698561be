// Stand-in for AdminModels.UserPrivateAccountInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserPrivateAccountInfo
    {
        public string Email;
    }
}
