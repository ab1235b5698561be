// Stand-in for ClientModels.SetPlayerSecretRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class SetPlayerSecretRequest
    {
        public string EncryptedRequest;
        public string PlayerSecret;
    }
}
