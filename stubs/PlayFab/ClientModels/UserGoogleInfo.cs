// Stand-in for ClientModels.UserGoogleInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserGoogleInfo
    {
        public string GoogleEmail;
        public string GoogleGender;
        public string GoogleId;
        public string GoogleLocale;
    }
}
