// Stand-in for ClientModels.ConsumeItemResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ConsumeItemResult
    {
        public string ItemInstanceId;
        public int RemainingUses;
    }
}
