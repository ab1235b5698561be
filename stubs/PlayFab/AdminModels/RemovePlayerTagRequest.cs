// Stand-in for AdminModels.RemovePlayerTagRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class RemovePlayerTagRequest
    {
        public string PlayFabId;
        public string TagName;
    }
}
