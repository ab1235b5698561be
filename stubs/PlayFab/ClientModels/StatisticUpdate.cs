// Stand-in for ClientModels.StatisticUpdate of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
        public uint? Version;
    }
}
