// Stand-in for ServerModels.ReportPlayerServerRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ReportPlayerServerRequest
    {
        public string Comment;
        public string ReporteeId;
        public string ReporterId;
    }
}
