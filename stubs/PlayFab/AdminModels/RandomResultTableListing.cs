// Stand-in for AdminModels.RandomResultTableListing of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class RandomResultTableListing
    {
        public string CatalogVersion;
        public List<ResultTableNode> Nodes;
        public string TableId;
    }
}
