// Stand-in for ServerModels.StatisticNameVersion of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class StatisticNameVersion
    {
        public string StatisticName;
        public uint Version;
    }
}
