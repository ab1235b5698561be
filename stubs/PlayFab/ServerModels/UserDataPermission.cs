// Stand-in for ServerModels.UserDataPermission of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ServerModels
{
    public enum UserDataPermission
    {
        Private,
        Public
    }
}
