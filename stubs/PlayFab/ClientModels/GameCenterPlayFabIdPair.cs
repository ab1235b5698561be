// Stand-in for ClientModels.GameCenterPlayFabIdPair of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GameCenterPlayFabIdPair
    {
        public string PlayFabId;
    }
}
