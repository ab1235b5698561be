// Stand-in for ServerModels.UserOrigination of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ServerModels
{
    public enum UserOrigination
    {
        Organic,
        Steam
    }
}
