// Stand-in for ClientModels.RedeemCouponRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class RedeemCouponRequest
    {
        public string CatalogVersion;
        public string CouponCode;
    }
}
