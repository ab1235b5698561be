// Stand-in for AdminModels.CreateCloudScriptTaskRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CreateCloudScriptTaskRequest
    {
        public string Description;
        public bool IsActive;
        public string Name;
        public CloudScriptTaskParameter Parameter;
        public string Schedule;
    }
}
