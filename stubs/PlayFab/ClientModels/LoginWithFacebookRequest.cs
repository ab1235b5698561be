// Stand-in for ClientModels.LoginWithFacebookRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithFacebookRequest
    {
        public string AccessToken;
        public bool CreateAccount;
        public string TitleId;
    }
}
