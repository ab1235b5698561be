// Stand-in for ClientModels.TwitchPlayFabIdPair of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class TwitchPlayFabIdPair
    {
        public string PlayFabId;
        public string TwitchId;
    }
}
