// Stand-in for AdminModels.Region of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.AdminModels
{
    public enum Region
    {
        EUWest,
        USCentral
    }
}
