// Stand-in for ClientModels.LoginWithAndroidDeviceIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDevice;
        public string AndroidDeviceId;
        public bool CreateAccount;
        public string EncryptedRequest;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string OS;
        public string PlayerSecret;
        public string TitleId;
    }
}
