// Stand-in for AdminModels.AddPlayerTagRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class AddPlayerTagRequest
    {
        public string PlayFabId;
        public string TagName;
    }
}
