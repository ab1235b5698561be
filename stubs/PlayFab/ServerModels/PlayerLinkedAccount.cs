// Stand-in for ServerModels.PlayerLinkedAccount of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class PlayerLinkedAccount
    {
        public string Email;
        public LoginIdentityProvider Platform;
        public string PlatformUserId;
        public string Username;
    }
}
