// Stand-in for ClientModels.LoginWithKongregateRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithKongregateRequest
    {
        public string AuthTicket;
        public bool CreateAccount;
        public string KongregateId;
        public string TitleId;
    }
}
