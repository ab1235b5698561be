// Stand-in for ServerModels.StatisticValue of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class StatisticValue
    {
        public string StatisticName;
        public int Value;
        public uint Version;
    }
}
