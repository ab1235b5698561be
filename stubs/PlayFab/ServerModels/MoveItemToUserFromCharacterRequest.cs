// Stand-in for ServerModels.MoveItemToUserFromCharacterRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class MoveItemToUserFromCharacterRequest
    {
        public string CharacterId;
        public string ItemInstanceId;
        public string PlayFabId;
    }
}
