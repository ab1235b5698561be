// Stand-in for AdminModels.UpdateCloudScriptResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdateCloudScriptResult
    {
        public int Revision;
        public int Version;
    }
}
