// Stand-in for ServerModels.GrantItemsToUsersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToUsersRequest
    {
        public string CatalogVersion;
        public List<ItemGrant> ItemGrants;
    }
}
