// Stand-in for ClientModels.ConsumeItemRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ConsumeItemRequest
    {
        public string CharacterId;
        public int ConsumeCount;
        public string ItemInstanceId;
    }
}
