// Stand-in for ClientModels.GetWindowsHelloChallengeRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetWindowsHelloChallengeRequest
    {
        public string PublicKeyHint;
        public string TitleId;
    }
}
