// Stand-in for AdminModels.GetRandomResultTablesResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetRandomResultTablesResult
    {
        public Dictionary<string, RandomResultTableListing> Tables;
    }
}
