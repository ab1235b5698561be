// Stand-in for AdminModels.GetRandomResultTablesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetRandomResultTablesRequest
    {
        public string CatalogVersion;
    }
}
