// Stand-in for AdminModels.SetPublishedRevisionRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SetPublishedRevisionRequest
    {
        public int Revision;
        public int Version;
    }
}
