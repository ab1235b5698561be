// Stand-in for ServerModels.DeleteCharacterFromUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class DeleteCharacterFromUserRequest
    {
        public string CharacterId;
        public string PlayFabId;
        public bool SaveCharacterInventory;
    }
}
