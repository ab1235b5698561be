// Stand-in for ClientModels.GetCharacterStatisticsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetCharacterStatisticsResult
    {
        public Dictionary<string, int> CharacterStatistics;
    }
}
