// Stand-in for ServerModels.SetPlayerSecretRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SetPlayerSecretRequest
    {
        public string PlayerSecret;
        public string PlayFabId;
    }
}
