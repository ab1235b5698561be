// Stand-in for ServerModels.AwardSteamAchievementItem of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AwardSteamAchievementItem
    {
        public string AchievementName;
        public string PlayFabId;
        public bool Result;
    }
}
