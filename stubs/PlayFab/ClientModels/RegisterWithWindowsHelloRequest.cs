// Stand-in for ClientModels.RegisterWithWindowsHelloRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RegisterWithWindowsHelloRequest
    {
        public string DeviceName;
        public string EncryptedRequest;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string PlayerSecret;
        public string PublicKey;
        public string TitleId;
        public string UserName;
    }
}
