// Stand-in for ClientModels.GetContentDownloadUrlRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetContentDownloadUrlRequest
    {
        public string HttpMethod;
        public string Key;
        public bool ThruCDN;
    }
}
