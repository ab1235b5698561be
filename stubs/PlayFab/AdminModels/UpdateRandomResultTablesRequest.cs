// Stand-in for AdminModels.UpdateRandomResultTablesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdateRandomResultTablesRequest
    {
        public string CatalogVersion;
        public List<RandomResultTable> Tables;
    }
}
