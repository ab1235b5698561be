/*
 * Lowers one character's balance of a named virtual currency through the PlayFab server API, as a
 * PlayMaker action. OnEnter builds the request from the player ID, the character ID, the currency
 * name and the amount, then starts the asynchronous call. On success, the currency name and the
 * balance reported by the server are copied into output variables before the action finishes. On
 * failure, the error code's name goes to error and errorEvent is sent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// PVUEActionsServerSubtractCharacterVirtualCurrency decrements the character's balance of the specified virtual currency by the stated amount.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Decrements the character's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerSubtractCharacterVirtualCurrency : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;

        [RequiredField]
        [Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyResponse;

        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // All four inputs are required and read once at state entry; amount is sent as the
            // FsmInt holds it, without any sign change here.
            var request = new SubtractCharacterVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
            PlayFabServerAPI.SubtractCharacterVirtualCurrency(request, (result) =>
            {
                // The currency name is taken from the reply rather than echoed from the input, so
                // it shows what the server actually changed.
                virtualCurrencyResponse.Value = result.VirtualCurrency;
                // balance is the post-change total the server returns, not a value computed here
                // from amount.
                balance.Value = result.Balance;

                if (log)
                {
                    Debug.Log("PVUELog - Subtracting Character Virtual Currency was successful (Server)!");
                }
                // Finish comes after both outputs are written, so states entered on completion
                // read the updated balance.
                Finish();
            },
            (errorCall) =>
            {
                // This runs whether or not log is set. The action is not finished here; the error
                // text is stored first and errorEvent then moves the FSM on.
                Debug.Log("PVUELog - There was an error Subtracting Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
