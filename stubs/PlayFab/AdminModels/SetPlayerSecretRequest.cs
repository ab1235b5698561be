// Stand-in for AdminModels.SetPlayerSecretRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SetPlayerSecretRequest
    {
        public string PlayerSecret;
        public string PlayFabId;
    }
}
