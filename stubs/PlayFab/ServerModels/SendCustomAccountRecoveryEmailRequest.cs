// Stand-in for ServerModels.SendCustomAccountRecoveryEmailRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SendCustomAccountRecoveryEmailRequest
    {
        public string Email;
        public string EmailTemplateId;
        public string Username;
    }
}
