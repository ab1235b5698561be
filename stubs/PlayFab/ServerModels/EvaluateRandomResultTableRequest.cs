// Stand-in for ServerModels.EvaluateRandomResultTableRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class EvaluateRandomResultTableRequest
    {
        public string CatalogVersion;
        public string TableId;
    }
}
