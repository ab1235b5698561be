// Stand-in for ServerModels.GetPlayerStatisticVersionsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetPlayerStatisticVersionsRequest
    {
        public string StatisticName;
    }
}
