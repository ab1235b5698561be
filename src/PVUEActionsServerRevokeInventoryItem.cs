/*
 * Revokes one item instance from a player through the PlayFab server API, as a PlayMaker action.
 * OnEnter sends a request built from the player ID, the item instance ID and an optional character
 * ID, then returns while the call runs. Success optionally logs and finishes the action. Failure
 * logs, stores the error code's name in error and sends errorEvent instead of finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// RevokeInventoryItem revokes access to an item in a user's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revokes access to an item in a user's inventory.")]
    public class PVUEActionsServerRevokeInventoryItem : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned instance identifier of the item.")]
        public FsmString itemInstanceID;

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // characterID has no RequiredField attribute and is passed through unchanged, so the
            // same action serves items held by a character or by the player directly.
            var request = new RevokeInventoryItemRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };

            PlayFabServerAPI.RevokeInventoryItem(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Revoking Inventory Item was successful (Server)!");
                }
                // Nothing from the reply is stored; reaching Finish is the only sign of success.
                Finish();
            },
            (errorCall) =>
            {
                // Always logged. Finish is not called, so the state must leave through errorEvent.
                Debug.Log("PVUELog - There was an error Revoking Inventory Item (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
