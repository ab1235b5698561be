// Stand-in for ClientModels.GetPhotonAuthenticationTokenRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetPhotonAuthenticationTokenRequest
    {
        public string PhotonApplicationId;
    }
}
