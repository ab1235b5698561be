// Stand-in for AdminModels.GetContentListRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetContentListRequest
    {
        public string Prefix;
    }
}
