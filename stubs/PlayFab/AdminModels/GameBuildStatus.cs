// Stand-in for AdminModels.GameBuildStatus of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum GameBuildStatus
    {
        Available
    }
}
