// Stand-in for ClientModels.TransactionStatus of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ClientModels
{
    public enum TransactionStatus
    {
        Succeeded
    }
}
