// Stand-in for AdminModels.IncrementPlayerStatisticVersionRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class IncrementPlayerStatisticVersionRequest
    {
        public string StatisticName;
    }
}
