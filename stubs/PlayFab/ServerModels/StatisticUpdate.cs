// Stand-in for ServerModels.StatisticUpdate of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
        public uint? Version;
    }
}
