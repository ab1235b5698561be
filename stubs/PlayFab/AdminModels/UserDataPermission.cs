// Stand-in for AdminModels.UserDataPermission of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum UserDataPermission
    {
        Private,
        Public
    }
}
