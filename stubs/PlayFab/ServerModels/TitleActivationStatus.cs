// Stand-in for ServerModels.TitleActivationStatus of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ServerModels
{
    public enum TitleActivationStatus
    {
        ActivatedSteam,
        ActivatedTitleKey,
        None
    }
}
