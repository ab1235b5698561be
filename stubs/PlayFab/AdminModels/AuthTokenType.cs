// Stand-in for AdminModels.AuthTokenType of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum AuthTokenType
    {
        Email
    }
}
