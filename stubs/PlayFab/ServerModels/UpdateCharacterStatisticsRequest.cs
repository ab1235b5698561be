// Stand-in for ServerModels.UpdateCharacterStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class UpdateCharacterStatisticsRequest
    {
        public string CharacterId;
        public Dictionary<string, int> CharacterStatistics;
        public string PlayFabId;
    }
}
