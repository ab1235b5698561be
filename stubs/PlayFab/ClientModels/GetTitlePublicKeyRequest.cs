// Stand-in for ClientModels.GetTitlePublicKeyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetTitlePublicKeyRequest
    {
        public string TitleId;
        public string TitleSharedSecret;
    }
}
