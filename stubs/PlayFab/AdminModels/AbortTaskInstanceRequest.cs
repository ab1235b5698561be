// Stand-in for AdminModels.AbortTaskInstanceRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class AbortTaskInstanceRequest
    {
        public string TaskInstanceId;
    }
}
