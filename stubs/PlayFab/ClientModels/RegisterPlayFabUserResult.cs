// Stand-in for ClientModels.RegisterPlayFabUserResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RegisterPlayFabUserResult
    {
        public string PlayFabId;
        public string SessionTicket;
        public UserSettings SettingsForUser;
        public string Username;
    }
}
