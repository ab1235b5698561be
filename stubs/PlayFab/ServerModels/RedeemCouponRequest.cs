// Stand-in for ServerModels.RedeemCouponRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class RedeemCouponRequest
    {
        public string CatalogVersion;
        public string CouponCode;
        public string PlayFabId;
    }
}
