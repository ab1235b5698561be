// Stand-in for AdminModels.GrantItemsToUsersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GrantItemsToUsersResult
    {
        public List<GrantedItemInstance> ItemGrantResults;
    }
}
