/*
 * Credits a player's virtual currency balance through the PlayFab admin API and reports the
 * outcome back into FSM variables. OnEnter packs the player ID, currency name and amount into one
 * request. The success callback copies the four response fields into the Response Properties
 * variables before calling Finish, so later actions see them filled. On failure it records the
 * error code's name in error and fires errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Increments the specified virtual currency by the stated amount.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Increments the specified virtual currency by the stated amount.")]
    public class PVUEActionsAdminAddUserVirtualCurrency : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Sent exactly as entered; nothing here checks for zero, negative values or the Int32
        /// ceiling the tooltip mentions.
        /// </summary>
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        /// <summary>
        /// These outputs are written only by the success callback; after a failed call they keep
        /// their earlier contents.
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
            PlayFab.AdminModels.AddUserVirtualCurrencyRequest request = new PlayFab.AdminModels.AddUserVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value,
            };

            PlayFabAdminAPI.AddUserVirtualCurrency(request, (result) =>
            {
                // Taken from the response rather than from the request inputs, so they hold what
                // the service reported.
                thePlayfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;

                if (log)
                {
                    Debug.Log("PVUELog - Adding User Virtual Currency was successful!");
                }

                // Finish comes after the outputs are set, so any transition on this state's
                // completion already sees the new balance.
                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of log; only the success message depends on that flag.
                Debug.Log("PVUELog - There was an error Adding User Virtual Currency! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
