// Stand-in for ClientModels.AddUsernamePasswordResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AddUsernamePasswordResult
    {
        public string Username;
    }
}
