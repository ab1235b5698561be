// Stand-in for AdminModels.RemoveServerBuildRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class RemoveServerBuildRequest
    {
        public string BuildId;
    }
}
