// Stand-in for ClientModels.LoginWithSteamRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithSteamRequest
    {
        public bool CreateAccount;
        public string SteamTicket;
        public string TitleId;
    }
}
