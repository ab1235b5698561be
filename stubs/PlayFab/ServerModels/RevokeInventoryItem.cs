// Stand-in for ServerModels.RevokeInventoryItem of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class RevokeInventoryItem
    {
        public string CharacterId;
        public string ItemInstanceId;
        public string PlayFabId;
    }
}
