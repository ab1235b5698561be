// Stand-in for AdminModels.GetSegmentResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetSegmentResult
    {
        public string ABTestParent;
        public string Id;
        public string Name;
    }
}
