// Stand-in for AdminModels.UpdatePlayerSharedSecretRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdatePlayerSharedSecretRequest
    {
        public bool Disabled;
        public string FriendlyName;
        public string SecretKey;
    }
}
