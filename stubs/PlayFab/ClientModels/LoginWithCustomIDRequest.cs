// Stand-in for ClientModels.LoginWithCustomIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public bool CreateAccount;
        public string CustomId;
        public string EncryptedRequest;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string PlayerSecret;
        public string TitleId;
    }
}
