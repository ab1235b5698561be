// Stand-in for AdminModels.IncrementLimitedEditionItemAvailabilityRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class IncrementLimitedEditionItemAvailabilityRequest
    {
        public int Amount;
        public string CatalogVersion;
        public string ItemId;
    }
}
