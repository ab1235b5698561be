// Stand-in for ClientModels.GetContentDownloadUrlResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetContentDownloadUrlResult
    {
        public string URL;
    }
}
