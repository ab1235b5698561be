/*
 * Changes the remaining-use count of one inventory item belonging to a player through the PlayFab
 * server API, as a PlayMaker action. OnEnter builds the request from three FSM variables and
 * starts the asynchronous call. The success callback copies the item instance ID and the remaining
 * uses the server reports into output variables and then finishes the action. A failure is logged,
 * its code name is stored in error, and errorEvent is sent instead of finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// ModifyItemUses increments or decrements the uses remaining on an item for a given user.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Modifies the number of remaining uses of a player's inventory item.")]
    public class PVUEActionsServerModifyItemUses : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        [RequiredField]
        [Tooltip("Number of uses to add to the item. Can be negative to remove uses.")]
        public FsmInt usesToAdd;

        [ActionSection("Response Properties")]
        [Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;

        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // All three request values are read once when the state is entered; usesToAdd goes to
            // the server unchanged, sign included.
            var request = new ModifyItemUsesRequest
            {
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                UsesToAdd = usesToAdd.Value
            };

            PlayFabServerAPI.ModifyItemUses(request, (result) =>
            {
                // Both outputs come from the server reply rather than from the request, so
                // remainingUses is the count the server reports after applying the change.
                itemID.Value = result.ItemInstanceId;
                remainingUses.Value = result.RemainingUses;

                if (log)
                {
                    Debug.Log("PVUELog - Modifying Item Uses was successful!");
                }
                // Finish runs only after the outputs are written, so transitions that follow
                // completion can already read them.
                Finish();
            },
            (errorCall) =>
            {
                // This runs regardless of log. Finish is not called here, so leaving the state
                // depends on errorEvent.
                Debug.Log("PVUELog - There was an error Modifying Item Uses! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
