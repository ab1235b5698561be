/*
 * Adds an amount of a named virtual currency to one character of a PlayFab user through the server
 * API, as a PlayMaker state action. OnEnter copies the four inspector inputs into a request and
 * sends it. Results arrive later through one of two callbacks. On success, the currency name and
 * the new balance are written to FSM variables and Finish ends the action. On failure, the error
 * is logged and stored in error, and errorEvent is sent; Finish is not called on that path.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Increments the character's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerAddCharacterVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // AddCharacterVirtualCurrencyRequest
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]

        // ModifyCharacterVirtualCurrencyResult
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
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
        /// Runs each time the state is entered and reads the variables' current Values at that
        /// moment, so changes made by earlier states are picked up.
        /// </summary>
        public override void OnEnter()
        {
            AddCharacterVirtualCurrencyRequest request = new AddCharacterVirtualCurrencyRequest
            {
                // AddCharacterVirtualCurrencyRequest
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };

            PlayFabServerAPI.AddCharacterVirtualCurrency(request, result => {

                // ModifyCharacterVirtualCurrencyResult
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // Balance is the total the server reports after the change, so later states can
                // read it directly instead of adding amount to an older value.
                balance.Value = result.Balance;

                if (log)
                    Debug.Log("PVUELog - Adding Character Virtual Currency was successful (Server)!");

                Finish();
            }, errorCall => {

                // This log runs whether or not log is set; the flag gates only the success
                // message.
                Debug.Log("PVUELog - There was an error Adding Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
