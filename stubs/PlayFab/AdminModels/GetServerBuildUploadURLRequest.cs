// Stand-in for AdminModels.GetServerBuildUploadURLRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetServerBuildUploadURLRequest
    {
        public string BuildId;
    }
}
