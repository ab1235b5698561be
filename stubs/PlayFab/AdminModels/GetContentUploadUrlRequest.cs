// Stand-in for AdminModels.GetContentUploadUrlRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetContentUploadUrlRequest
    {
        public string ContentType;
        public string Key;
    }
}
