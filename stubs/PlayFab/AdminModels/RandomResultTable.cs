// Stand-in for AdminModels.RandomResultTable of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class RandomResultTable
    {
        public List<ResultTableNode> Nodes;
        public string TableId;
    }
}
