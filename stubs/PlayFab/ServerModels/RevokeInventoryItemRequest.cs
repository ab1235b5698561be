// Stand-in for ServerModels.RevokeInventoryItemRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class RevokeInventoryItemRequest
    {
        public string CharacterId;
        public string ItemInstanceId;
        public string PlayFabId;
    }
}
