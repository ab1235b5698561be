// Stand-in for ServerModels.LoginIdentityProvider of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ServerModels
{
    public enum LoginIdentityProvider
    {
        Custom,
        Steam
    }
}
