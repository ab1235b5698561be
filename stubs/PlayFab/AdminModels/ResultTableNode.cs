// Stand-in for AdminModels.ResultTableNode of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResultTableNode
    {
        public string ResultItem;
        public ResultTableNodeType ResultItemType;
        public int Weight;
    }
}
