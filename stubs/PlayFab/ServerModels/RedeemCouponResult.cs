// Stand-in for ServerModels.RedeemCouponResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class RedeemCouponResult
    {
        public List<ItemInstance> GrantedItems;
    }
}
