// Stand-in for ClientModels.LinkFacebookAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkFacebookAccountRequest
    {
        public string AccessToken;
    }
}
