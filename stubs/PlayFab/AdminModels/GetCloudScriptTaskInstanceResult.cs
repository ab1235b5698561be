// Stand-in for AdminModels.GetCloudScriptTaskInstanceResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetCloudScriptTaskInstanceResult
    {
        public CloudScriptTaskParameter Parameter;
        public CloudScriptTaskSummary Summary;
    }
}
