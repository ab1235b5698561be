// Stand-in for AdminModels.GetCloudScriptRevisionRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetCloudScriptRevisionRequest
    {
        public int? Revision;
        public int? Version;
    }
}
