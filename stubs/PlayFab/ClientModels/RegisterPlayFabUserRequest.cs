// Stand-in for ClientModels.RegisterPlayFabUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RegisterPlayFabUserRequest
    {
        public string DisplayName;
        public string Email;
        public string Password;
        public bool RequireBothUsernameAndEmail;
        public string TitleId;
        public string Username;
    }
}
