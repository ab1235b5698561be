// Stand-in for ClientModels.LinkTwitchAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkTwitchAccountRequest
    {
        public string AccessToken;
        public bool ForceLink;
    }
}
