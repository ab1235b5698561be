// Stand-in for ServerModels.AddPlayerTagRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AddPlayerTagRequest
    {
        public string PlayFabId;
        public string TagName;
    }
}
