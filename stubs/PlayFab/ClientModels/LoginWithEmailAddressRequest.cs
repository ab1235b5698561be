// Stand-in for ClientModels.LoginWithEmailAddressRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithEmailAddressRequest
    {
        public string Email;
        public string Password;
        public string TitleId;
    }
}
