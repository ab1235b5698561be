// Stand-in for ServerModels.GetContentDownloadUrlResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetContentDownloadUrlResult
    {
        public string URL;
    }
}
