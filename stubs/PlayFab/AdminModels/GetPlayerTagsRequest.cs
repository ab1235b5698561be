// Stand-in for AdminModels.GetPlayerTagsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPlayerTagsRequest
    {
        public string Namespace;
        public string PlayFabId;
    }
}
