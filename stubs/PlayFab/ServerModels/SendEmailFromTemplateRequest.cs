// Stand-in for ServerModels.SendEmailFromTemplateRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SendEmailFromTemplateRequest
    {
        public string EmailTemplateId;
        public string PlayFabId;
    }
}
