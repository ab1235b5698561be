// Stand-in for AdminModels.ResultTableNodeType of the PlayFab SDK, which is not available
// here: only the values that src/ uses.
namespace PlayFab.AdminModels
{
    public enum ResultTableNodeType
    {
        ItemId,
        TableId
    }
}
