// Stand-in for ClientModels.AddUsernamePasswordRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AddUsernamePasswordRequest
    {
        public string Email;
        public string Password;
        public string Username;
    }
}
