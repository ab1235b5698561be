// Stand-in for AdminModels.GetDataReportRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetDataReportRequest
    {
        public int Day;
        public int Month;
        public string ReportName;
        public int Year;
    }
}
