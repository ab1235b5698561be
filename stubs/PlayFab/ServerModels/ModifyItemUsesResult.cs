// Stand-in for ServerModels.ModifyItemUsesResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ModifyItemUsesResult
    {
        public string ItemInstanceId;
        public int RemainingUses;
    }
}
