// Stand-in for ServerModels.GrantItemsToUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToUserRequest
    {
        public string Annotation;
        public string CatalogVersion;
        public List<string> ItemIds;
        public string PlayFabId;
    }
}
