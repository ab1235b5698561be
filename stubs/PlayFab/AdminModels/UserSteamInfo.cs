// Stand-in for AdminModels.UserSteamInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserSteamInfo
    {
        public TitleActivationStatus SteamActivationStatus;
        public string SteamCountry;
        public Currency SteamCurrency;
        public string SteamId;
    }
}
