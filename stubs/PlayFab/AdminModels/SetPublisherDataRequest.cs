// Stand-in for AdminModels.SetPublisherDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SetPublisherDataRequest
    {
        public string Key;
        public string Value;
    }
}
