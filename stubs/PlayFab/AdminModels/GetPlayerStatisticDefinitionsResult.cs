// Stand-in for AdminModels.GetPlayerStatisticDefinitionsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPlayerStatisticDefinitionsResult
    {
        public List<PlayerStatisticDefinition> Statistics;
    }
}
