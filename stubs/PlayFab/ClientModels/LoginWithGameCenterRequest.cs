// Stand-in for ClientModels.LoginWithGameCenterRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LoginWithGameCenterRequest
    {
        public bool CreateAccount;
        public string PlayerId;
        public string TitleId;
    }
}
