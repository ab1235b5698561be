// Stand-in for ServerModels.GetRandomResultTablesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetRandomResultTablesRequest
    {
        public string CatalogVersion;
        public List<string> TableIDs;
    }
}
