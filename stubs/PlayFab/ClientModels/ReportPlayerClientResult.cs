// Stand-in for ClientModels.ReportPlayerClientResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ReportPlayerClientResult
    {
        public int SubmissionsRemaining;
    }
}
