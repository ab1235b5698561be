// Stand-in for AdminModels.StatisticVersionStatus of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum StatisticVersionStatus
    {
        Archived
    }
}
