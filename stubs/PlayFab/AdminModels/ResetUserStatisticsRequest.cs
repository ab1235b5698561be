// Stand-in for AdminModels.ResetUserStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResetUserStatisticsRequest
    {
        public string PlayFabId;
    }
}
