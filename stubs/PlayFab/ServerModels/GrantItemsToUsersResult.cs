// Stand-in for ServerModels.GrantItemsToUsersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToUsersResult
    {
        public List<GrantedItemInstance> ItemGrantResults;
    }
}
