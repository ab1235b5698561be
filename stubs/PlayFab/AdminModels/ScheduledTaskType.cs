// Stand-in for AdminModels.ScheduledTaskType of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum ScheduledTaskType
    {
        CloudScript
    }
}
