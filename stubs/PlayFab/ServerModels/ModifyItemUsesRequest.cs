// Stand-in for ServerModels.ModifyItemUsesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ModifyItemUsesRequest
    {
        public string ItemInstanceId;
        public string PlayFabId;
        public int UsesToAdd;
    }
}
