/*
 * Copies an inspector array of PlayFab revoke-inventory models into new model instances, wraps
 * each in a ScriptableObject and stores the wrappers in an FSM array. OnEnter works through the
 * entries in order and copies only the player, item instance and character IDs.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Revoke Inventory Item Info properties and stores it.")]
    public class PVUEActionsServerSetRevokeInventoryItemProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        public global::PlayFab.ServerModels.RevokeInventoryItem[] items;


        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Array of revoke inventory items.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(RevokeInventoryItem), "", 0, 0, 65536)]
        public FsmArray itemResults;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The array is sized to items, so output i corresponds to input entry i.
            RevokeInventoryItem[] revokeInventoryItem = new RevokeInventoryItem[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                revokeInventoryItem[i] = ScriptableObject.CreateInstance<RevokeInventoryItem>();
                // A new model is created instead of reusing items[i], so the stored requests do
                // not share instances with the inspector data.
                revokeInventoryItem[i].revokeInventoryItem = new global::PlayFab.ServerModels.RevokeInventoryItem();
                revokeInventoryItem[i].revokeInventoryItem.PlayFabId = items[i].PlayFabId;
                revokeInventoryItem[i].revokeInventoryItem.ItemInstanceId = items[i].ItemInstanceId;
                revokeInventoryItem[i].revokeInventoryItem.CharacterId = items[i].CharacterId;
            }

            // Replaces the previous contents of the FSM array.
            itemResults.Values = revokeInventoryItem;
            Finish();
        }

        /// <summary>
        /// Holds the same three IDs as FSM strings; OnEnter reads from items, not from this type.
        /// </summary>
        public class RevokeInventoryItems
        {
            [RequiredField]
            [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
            public FsmString playfabID;
            [RequiredField]
            [Tooltip("Unique PlayFab assigned instance identifier of the item.")]
            public FsmString itemInstanceID;
            [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
            public FsmString characterID;
        }
    }
}
