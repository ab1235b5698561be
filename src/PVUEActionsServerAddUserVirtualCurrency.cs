/*
 * Adds an amount of a named virtual currency to a PlayFab user's own balance through the server
 * API, as a PlayMaker state action. OnEnter builds the request from three inspector inputs and
 * sends it. The success callback copies four result fields into FSM variables and calls Finish.
 * The error callback logs the error, stores its text in error and sends errorEvent, leaving the
 * action unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Increments the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerAddUserVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // AddUserVirtualCurrencyRequest
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]

        // ModifyUserVirtualCurrencyResult
        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString thePlayfabID;
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Builds a new request on every state entry from the current FSM variable Values.
        /// </summary>
        public override void OnEnter()
        {
            AddUserVirtualCurrencyRequest request = new AddUserVirtualCurrencyRequest
            {
                // AddUserVirtualCurrencyRequest
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };

            PlayFabServerAPI.AddUserVirtualCurrency(request, result => {

                // ModifyUserVirtualCurrencyResult
                thePlayfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // BalanceChange is the delta the server applied and Balance is the resulting
                // total, so neither has to be recomputed from amount by later states.
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;

                if (log)
                    Debug.Log("PVUELog - Adding User Virtual Currency was successful (Server)!");

                Finish();
            }, errorCall => {

                // Logged whether or not log is set; log controls only the success message.
                Debug.Log("PVUELog - There was an error Adding User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The action is not finished here, so leaving the state depends on a transition
                // bound to errorEvent.
                Fsm.Event(errorEvent);
            });
        }
    }
}
