// Stand-in for AdminModels.SendAccountRecoveryEmailRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SendAccountRecoveryEmailRequest
    {
        public string Email;
    }
}
