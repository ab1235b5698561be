// Stand-in for AdminModels.CloudScriptVersionStatus of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CloudScriptVersionStatus
    {
        public int LatestRevision;
        public int PublishedRevision;
        public int Version;
    }
}
