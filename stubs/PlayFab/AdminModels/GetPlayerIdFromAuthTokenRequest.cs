// Stand-in for AdminModels.GetPlayerIdFromAuthTokenRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPlayerIdFromAuthTokenRequest
    {
        public string Token;
        public AuthTokenType TokenType;
    }
}
