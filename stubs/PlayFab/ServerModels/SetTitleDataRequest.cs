// Stand-in for ServerModels.SetTitleDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SetTitleDataRequest
    {
        public string Key;
        public string Value;
    }
}
