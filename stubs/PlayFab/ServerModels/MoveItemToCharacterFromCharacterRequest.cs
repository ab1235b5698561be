// Stand-in for ServerModels.MoveItemToCharacterFromCharacterRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class MoveItemToCharacterFromCharacterRequest
    {
        public string GivingCharacterId;
        public string ItemInstanceId;
        public string PlayFabId;
        public string ReceivingCharacterId;
    }
}
