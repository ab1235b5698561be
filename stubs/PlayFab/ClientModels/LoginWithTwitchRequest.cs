// Stand-in for ClientModels.LoginWithTwitchRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithTwitchRequest
    {
        public string AccessToken;
        public bool CreateAccount;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string TitleId;
    }
}
