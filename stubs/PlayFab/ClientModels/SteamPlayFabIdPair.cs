// Stand-in for ClientModels.SteamPlayFabIdPair of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class SteamPlayFabIdPair
    {
        public string PlayFabId;
    }
}
