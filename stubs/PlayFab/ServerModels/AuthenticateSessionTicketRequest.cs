// Stand-in for ServerModels.AuthenticateSessionTicketRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AuthenticateSessionTicketRequest
    {
        public string SessionTicket;
    }
}
