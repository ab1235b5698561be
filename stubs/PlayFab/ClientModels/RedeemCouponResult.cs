// Stand-in for ClientModels.RedeemCouponResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class RedeemCouponResult
    {
        public List<ItemInstance> GrantedItems;
    }
}
