// Stand-in for ServerModels.AwardSteamAchievementRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class AwardSteamAchievementRequest
    {
        public List<AwardSteamAchievementItem> Achievements;
    }
}
