// Stand-in for AdminModels.GetTaskInstanceRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetTaskInstanceRequest
    {
        public string TaskInstanceId;
    }
}
