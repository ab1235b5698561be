// Stand-in for ClientModels.ReportPlayerClientRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ReportPlayerClientRequest
    {
        public string Comment;
        public string ReporteeId;
    }
}
