/*
 * Revokes a batch of inventory items, which can span several players and characters, in one
 * PlayFab server call from a PlayMaker state. The batch comes from an FSM array of wrapper
 * objects, each carrying a PlayFab RevokeInventoryItem. These are unwrapped in order into the
 * request list. Success optionally logs and finishes the action, and failure stores the error
 * code's name and sends errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// RevokeInventoryItems, which revokes access for up to 25 items across multiple users and characters.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revokes access for up to 25 items across multiple users and characters.")]
    public class PVUEActionsServerRevokeInventoryItems : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("Array of player items to revoke, between 1 and 25 items.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.RevokeInventoryItem), "", 0, 0, 65536)]
        public FsmArray items;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The FSM array must hold the wrapper RevokeInventoryItem type, because the as-cast
            // gives null for any other array type.
            WeltaLin.ServerModels.RevokeInventoryItem[] newItems = items.Values as WeltaLin.ServerModels.RevokeInventoryItem[];
            PlayFab.ServerModels.RevokeInventoryItem[] oldItems = new PlayFab.ServerModels.RevokeInventoryItem[newItems.Length];
            // Each slot ends up with the PlayFab item read from the wrapper at the same index. For
            // example, three wrappers give a three-entry request in inspector order.
            for (int i = 0; i < oldItems.Length; i++)
            {
                oldItems[i] = new PlayFab.ServerModels.RevokeInventoryItem();
                oldItems[i] = newItems[i].revokeInventoryItem;
            }

            // The request carries exactly as many entries as the FSM array holds, because the list
            // is built straight from the converted array.
            var request = new RevokeInventoryItemsRequest
            {
                Items = new List<PlayFab.ServerModels.RevokeInventoryItem>(oldItems)
            };

            PlayFabServerAPI.RevokeInventoryItems(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Revoking Inventory Items was successful!");
                }
                // Finish runs only on success; the reply's contents are not copied back.
                Finish();
            },
            (errorCall) =>
            {
                // Logged whether or not log is set, with error written before errorEvent is sent.
                Debug.Log("PVUELog - There was an error Revoking Inventory Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
