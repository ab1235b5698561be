// Stand-in for ServerModels.GetPlayerTagsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetPlayerTagsRequest
    {
        public string Namespace;
        public string PlayFabId;
    }
}
