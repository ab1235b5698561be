// Stand-in for ServerModels.GetCharacterStatisticsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetCharacterStatisticsResult
    {
        public Dictionary<string, int> CharacterStatistics;
    }
}
