// Stand-in for AdminModels.UpdateTaskRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdateTaskRequest
    {
        public string Description;
        public NameIdentifier Identifier;
        public bool IsActive;
        public string Name;
        public object Parameter;
        public string Schedule;
        public ScheduledTaskType Type;
    }
}
