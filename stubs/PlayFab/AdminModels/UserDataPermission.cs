// Stand-in for AdminModels.UserDataPermission of the PlayFab SDK, which is not available
// here: only the values that src/ uses.
namespace PlayFab.AdminModels
{
    public enum UserDataPermission
    {
        Private,
        Public
    }
}
