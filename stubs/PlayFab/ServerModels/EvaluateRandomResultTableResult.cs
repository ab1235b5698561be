// Stand-in for ServerModels.EvaluateRandomResultTableResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class EvaluateRandomResultTableResult
    {
        public string ResultItemId;
    }
}
