// Stand-in for AdminModels.Currency of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum Currency
    {
        EUR
    }
}
