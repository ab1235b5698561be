// Stand-in for ClientModels.LinkWindowsHelloAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkWindowsHelloAccountRequest
    {
        public string DeviceName;
        public bool ForceLink;
        public string PublicKey;
        public string UserName;
    }
}
