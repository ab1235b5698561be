// Stand-in for ClientModels.LoginWithGoogleAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithGoogleAccountRequest
    {
        public bool CreateAccount;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string ServerAuthCode;
        public string TitleId;
    }
}
