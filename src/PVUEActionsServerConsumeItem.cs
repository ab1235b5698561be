/*
 * Consumes a number of uses from one item instance in a PlayFab user's inventory through the
 * server API, as a PlayMaker state action. OnEnter sends the user, item instance, count and
 * optional character ID. On success, the echoed instance ID and remaining uses go into FSM
 * variables and Finish is called. On failure, the error is logged, stored, and errorEvent is sent
 * instead.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsServerConsumeItem : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // ConsumeItemRequest
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be consumed.")]
        public FsmString itemInstanceID;
        [RequiredField]
        [Tooltip("Number of uses to consume from the item.")]
        public FsmInt consumeCount;
        /// <summary>
        /// Unlike the other inputs, this one is not RequiredField, so the request may be sent
        /// without a character chosen; its Value is passed unchanged.
        /// </summary>
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Response Properties")]

        // ConsumeItemResult
        [Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;
        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            ConsumeItemRequest request = new ConsumeItemRequest
            {
                // ConsumeItemRequest
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                ConsumeCount = consumeCount.Value,
                CharacterId = characterID.Value
            };

            PlayFabServerAPI.ConsumeItem(request, result => {

                // ConsumeItemResult
                itemID.Value = result.ItemInstanceId;
                remainingUses.Value = result.RemainingUses;

                if (log)
                    Debug.Log("PVUELog - Consuming Item was successful (Server)!");

                // Finish is reached only after both outputs are written, so states after FINISHED
                // see the updated values.
                Finish();
            }, errorCall => {

                Debug.Log("PVUELog - There was an error Consuming Item (Server)! The error is: '" + errorCall.Error + "'!");
                // The error is converted to text so it fits the FsmString output.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
