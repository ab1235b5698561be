// Stand-in for AdminModels.ResetPasswordRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResetPasswordRequest
    {
        public string Password;
        public string Token;
    }
}
