// Stand-in for ClientModels.LoginWithWindowsHelloRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithWindowsHelloRequest
    {
        public string ChallengeSignature;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string PublicKeyHint;
        public string TitleId;
    }
}
