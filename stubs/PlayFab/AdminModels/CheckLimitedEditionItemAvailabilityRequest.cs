// Stand-in for AdminModels.CheckLimitedEditionItemAvailabilityRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CheckLimitedEditionItemAvailabilityRequest
    {
        public string CatalogVersion;
        public string ItemId;
    }
}
