// Stand-in for ClientModels.LinkKongregateAccountRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkKongregateAccountRequest
    {
        public string AuthTicket;
        public string KongregateId;
    }
}
