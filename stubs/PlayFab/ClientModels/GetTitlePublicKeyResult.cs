// Stand-in for ClientModels.GetTitlePublicKeyResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetTitlePublicKeyResult
    {
        public string RSAPublicKey;
    }
}
