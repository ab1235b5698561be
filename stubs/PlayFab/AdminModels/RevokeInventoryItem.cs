// Stand-in for AdminModels.RevokeInventoryItem of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class RevokeInventoryItem
    {
        public string CharacterId;
        public string ItemInstanceId;
        public string PlayFabId;
    }
}
