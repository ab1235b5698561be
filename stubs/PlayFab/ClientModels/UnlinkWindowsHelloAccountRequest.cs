// Stand-in for ClientModels.UnlinkWindowsHelloAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UnlinkWindowsHelloAccountRequest
    {
        public string PublicKeyHint;
    }
}
