/*
 * Debits a player's virtual currency balance through the PlayFab admin API and reports the result
 * through FSM variables. The player ID, currency name and amount are read at state entry into one
 * request. On success the response's player ID, currency, change and new balance are stored before
 * Finish runs. On failure the outputs keep their previous values, the error code's name goes to
 * error and errorEvent fires without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Decrements the user's balance of the specified virtual currency by the stated amount.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsAdminSubtractUserVirtualCurrency : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Forwarded as entered; zero, negative or over-balance amounts are not screened here, so
        /// the outcome rests on the service response.
        /// </summary>
        [RequiredField]
        [Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        /// <summary>
        /// Set only inside the success callback.
        /// </summary>
        [ActionSection("Response Properties")]

        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString thePlayfabID;

        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;

        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;

        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        #region Overrides
        public override void OnEnter()
        {
            // Inputs are sampled once, here; later changes to the variables do not affect this
            // call.
            PlayFab.AdminModels.SubtractUserVirtualCurrencyRequest request = new PlayFab.AdminModels.SubtractUserVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value,
            };

            PlayFabAdminAPI.SubtractUserVirtualCurrency(request, (result) =>
            {
                // Values come from the response rather than the inputs, so they hold what the
                // service reports.
                thePlayfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;

                if (log)
                {
                    Debug.Log("PVUELog - Subtracting User Virtual Currency was successful!");
                }

                // Outputs are already set when Finish runs, so a transition on completion can read
                // the new balance.
                Finish();
            }, (errorCall) =>
            {
                // Logged whether or not log is on.
                Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
