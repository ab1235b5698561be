// Stand-in for ServerModels.AwardSteamAchievementResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class AwardSteamAchievementResult
    {
        public List<AwardSteamAchievementItem> AchievementResults;
    }
}
