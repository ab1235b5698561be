// Stand-in for AdminModels.GetPlayerProfileResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPlayerProfileResult
    {
        public PlayerProfileModel PlayerProfile;
    }
}
