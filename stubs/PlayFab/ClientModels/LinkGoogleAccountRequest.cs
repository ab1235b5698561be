// Stand-in for ClientModels.LinkGoogleAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkGoogleAccountRequest
    {
        public bool ForceLink;
        public string ServerAuthCode;
    }
}
