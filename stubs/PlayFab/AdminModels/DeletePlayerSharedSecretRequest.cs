// Stand-in for AdminModels.DeletePlayerSharedSecretRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class DeletePlayerSharedSecretRequest
    {
        public string SecretKey;
    }
}
