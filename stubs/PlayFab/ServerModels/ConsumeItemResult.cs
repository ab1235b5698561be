// Stand-in for ServerModels.ConsumeItemResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ConsumeItemResult
    {
        public string ItemInstanceId;
        public int RemainingUses;
    }
}
