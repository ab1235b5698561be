/*
 * Asks the PlayFab Admin API to settle a disputed order with its payment provider when its
 * PlayMaker state is entered, then writes the order's resulting purchase status back to an FSM
 * variable. The user ID, order ID and reason are read from FSM strings at entry. Outcome is a
 * plain enum field set in the inspector, so FSM variables cannot change it at run time. Success
 * fills purchaseStatus and finishes; failure fills error and raises errorEvent without finishing.
 */
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Attempts to resolve a dispute with the original order's payment provider.")]
    public class PVUEActionsAdminResolvePurchaseDispute : FsmStateAction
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
        [Tooltip("Enum for the desired purchase result state after " +
                 "notifying the payment provider. Valid values are " +
                 "Revoke, Reinstate and Manual. Manual will cause no change" +
                 " to the order state.")]
        public ResolutionOutcome outcome;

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
            // All four values are captured into the request here, so later edits to the FSM
            // variables affect only the next entry into the state.
            ResolvePurchaseDisputeRequest requestCall = new ResolvePurchaseDisputeRequest()
            {
                PlayFabId = playfabID.Value,
                OrderId = orderID.Value, 
                Reason = reason.Value,
                Outcome = outcome,
            };
            // The call is asynchronous, and purchaseStatus keeps its earlier value until the
            // success callback overwrites it.
            PlayFab.PlayFabAdminAPI.ResolvePurchaseDispute(requestCall, result =>
            {
                // The status comes straight from the response; no mapping is applied to it.
                purchaseStatus.Value = result.PurchaseStatus;

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Resolving Purchase Dispute was successful (Admin)!");
                

                Finish();
            }, errorCall =>
            {
                // The error path logs unconditionally and does not call Finish, unlike the success
                // path.
                UnityEngine.Debug.Log("PVUELog - There was an error Resolving Purchase Dispute (Admin)! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
