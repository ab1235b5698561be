// Stand-in for ClientModels.PlayerProfileModel of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class PlayerProfileModel
    {
    }
}
