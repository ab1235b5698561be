// Stand-in for AdminModels.CreateTaskResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CreateTaskResult
    {
        public string TaskId;
    }
}
