// Stand-in for AdminModels.GetServerBuildInfoRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetServerBuildInfoRequest
    {
        public string BuildId;
    }
}
