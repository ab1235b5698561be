// Stand-in for the PlayFab SDK's global settings, which the SDK is not available here to hold.
namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
        public static string DeveloperSecretKey;
    }
}
