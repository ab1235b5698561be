// Stand-in for ServerModels.GrantItemsToCharacterResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToCharacterResult
    {
        public List<GrantedItemInstance> ItemGrantResults;
    }
}
