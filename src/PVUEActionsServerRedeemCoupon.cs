/*
 * Redeems a coupon code for a player through the PlayFab server API from a PlayMaker state, and
 * exposes the items it yields. OnEnter builds the request from the coupon code, the player ID and
 * an optional catalog version, then starts the asynchronous call. On success, each returned item
 * instance is wrapped in a ScriptableObject so the grantedItems FsmArray can hold it, and the
 * action finishes. On failure, the error code's name goes to error and errorEvent is sent instead.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// RedeemCoupon adds the virtual goods associated with this coupon to the player's inventory.
    /// Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.")]
    public class PVUEActionsServerRedeemCoupon : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("Generated coupon code to redeem.")]
        public FsmString couponCode;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [Tooltip("Catalog version of the coupon.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Items granted to the player as a result of redeeming the coupon. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance), "", 0, 0, 65536)]
        public FsmArray grantedItems;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The inputs are read once at state entry; later edits to the variables do not affect
            // a request already sent.
            var request = new RedeemCouponRequest
            {
                CouponCode = couponCode.Value,
                PlayFabId = playfabID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFabServerAPI.RedeemCoupon(request, (result) =>
            {
                // The wrapper array is sized to the reply, so a coupon that grants two items fills
                // grantedItems with exactly two wrappers. An empty reply leaves grantedItems as an
                // empty array rather than keeping older contents.
                WeltaLin.ServerModels.ItemInstance[] newResults = new WeltaLin.ServerModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    newResults[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    newResults[i].itemInstance = result.GrantedItems[i];
                }
                // The whole array is replaced in one assignment, after every wrapper has been
                // filled.
                grantedItems.Values = newResults;

                if (log)
                {
                    Debug.Log("PVUELog - Redeeming Coupon was successful (Server)!");
                }
                // Completion is signalled only after grantedItems is set, so states reached on
                // finish see the granted items.
                Finish();
            },
            (errorCall) =>
            {
                // This runs even when log is off, and the action is not finished; leaving the
                // state depends on errorEvent.
                Debug.Log("PVUELog - There was an error Redeeming Coupon (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
