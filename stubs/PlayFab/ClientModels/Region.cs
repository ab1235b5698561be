// Stand-in for ClientModels.Region of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ClientModels
{
    public enum Region
    {
        USCentral
    }
}
