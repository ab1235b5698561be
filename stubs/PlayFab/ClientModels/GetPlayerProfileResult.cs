// Stand-in for ClientModels.GetPlayerProfileResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetPlayerProfileResult
    {
        public PlayerProfileModel PlayerProfile;
    }
}
