/*
 * Sends a refund request for a single order to the PlayFab Admin API when its PlayMaker state is
 * entered, then copies the order's new purchase status back into an FSM variable. The request is
 * built from the three string inputs at entry time, so changing those variables afterwards does
 * not alter a call already sent. The call is asynchronous: success writes purchaseStatus and
 * finishes the action, while failure records the error text and raises errorEvent without
 * finishing.
 */
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Attempts to process an order refund through the original real money payment provider.")]
    public class PVUEActionsAdminRefundPurchase : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the " +
                 "operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique order ID for the purchase in question.")]
        public FsmString orderID;
        [Tooltip("Reason for refund. In the case of Facebook this must " +
                 "match one of their refund or dispute resolution enums (See: " +
                 "developers.facebook.com/docs/payments/implementation-" +
                 "guide/handling-disputes-refunds)")]
        public FsmString reason;

        [ActionSection("Response Properties")]
        [Tooltip("The order's updated purchase status. (Read Only)")]
        public FsmString purchaseStatus;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            RefundPurchaseRequest requestCall = new RefundPurchaseRequest()
            {
                PlayFabId = playfabID.Value,
                OrderId = orderID.Value, 
                Reason = reason.Value,
            };
            // OnEnter returns as soon as this call is issued, and the state stays active until one
            // of the two callbacks runs.
            PlayFab.PlayFabAdminAPI.RefundPurchase(requestCall, result =>
            {
                purchaseStatus.Value = result.PurchaseStatus;

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Refunding Purchase was successful (Admin)!");
                

                Finish();
            }, errorCall =>
            {
                // The failure is logged whatever the log flag says. Finish is not called on this
                // path, so the FSM leaves the state only through a transition on errorEvent.
                UnityEngine.Debug.Log("PVUELog - There was an error Refunding Purchase (Admin)! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
