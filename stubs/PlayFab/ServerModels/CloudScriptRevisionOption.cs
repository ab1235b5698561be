// Stand-in for ServerModels.CloudScriptRevisionOption of the PlayFab SDK, which is not available here:
// only the values that src/ and the tests use.
namespace PlayFab.ServerModels
{
    public enum CloudScriptRevisionOption
    {
        Latest,
        Live,
        Specific
    }
}
