// Stand-in for ClientModels.SendAccountRecoveryEmailRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class SendAccountRecoveryEmailRequest
    {
        public string Email;
        public string TitleId;
    }
}
