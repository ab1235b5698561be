// Stand-in for ClientModels.LoginWithPlayFabRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithPlayFabRequest
    {
        public string Password;
        public string TitleId;
        public string Username;
    }
}
