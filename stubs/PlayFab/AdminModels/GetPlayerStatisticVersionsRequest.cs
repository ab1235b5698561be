// Stand-in for AdminModels.GetPlayerStatisticVersionsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPlayerStatisticVersionsRequest
    {
        public string StatisticName;
    }
}
