// Stand-in for ClientModels.LoginWithIOSDeviceIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithIOSDeviceIDRequest
    {
        public bool CreateAccount;
        public string DeviceId;
        public string DeviceModel;
        public string EncryptedRequest;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
        public string OS;
        public string PlayerSecret;
        public string TitleId;
    }
}
