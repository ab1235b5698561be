// Stand-in for ServerModels.ConsumeItemRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ConsumeItemRequest
    {
        public string CharacterId;
        public int ConsumeCount;
        public string ItemInstanceId;
        public string PlayFabId;
    }
}
