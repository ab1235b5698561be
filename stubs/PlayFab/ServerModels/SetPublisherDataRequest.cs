// Stand-in for ServerModels.SetPublisherDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SetPublisherDataRequest
    {
        public string Key;
        public string Value;
    }
}
