// Stand-in for ClientModels.TitleActivationStatus of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ClientModels
{
    public enum TitleActivationStatus
    {
        ActivatedSteam
    }
}
