// Stand-in for ServerModels.PlayerStatistic of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class PlayerStatistic
    {
        public string Id;
        public string Name;
        public int StatisticValue;
        public int StatisticVersion;
    }
}
