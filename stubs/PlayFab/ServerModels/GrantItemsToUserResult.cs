// Stand-in for ServerModels.GrantItemsToUserResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToUserResult
    {
        public List<GrantedItemInstance> ItemGrantResults;
    }
}
