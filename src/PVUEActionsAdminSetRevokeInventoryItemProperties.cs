/*
 * Copies an inspector-edited array of PlayFab revoke-item entries into new entries, each wrapped
 * in a plain serializable holder, and stores them in an FsmArray. Only the player id, item
 * instance id and character id are copied. No request is sent, and the action finishes as soon as
 * the state is entered.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Revoke Inventory Item Info properties and stores it.")]
    public class PVUEActionsAdminSetRevokeInventoryItemProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        public PlayFab.AdminModels.RevokeInventoryItem[] items;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RevokeInventoryItem))]
        [Tooltip("Array of revoke inventory items.")]
        public FsmArray itemResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Output order follows items, so itemResults[i] is built from items[i]. An empty array
            // gives an empty result.
            var revokes = new WeltaLin.AdminModels.RevokeInventoryItem[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Each holder gets a newly created PlayFab entry rather than the inspector's own
                // object, so the output and the items array are separate objects.
                revokes[i] = new WeltaLin.AdminModels.RevokeInventoryItem { revokeInventoryItem = new PlayFab.AdminModels.RevokeInventoryItem() };
                revokes[i].revokeInventoryItem.PlayFabId = items[i].PlayFabId;
                revokes[i].revokeInventoryItem.ItemInstanceId = items[i].ItemInstanceId;
                revokes[i].revokeInventoryItem.CharacterId = items[i].CharacterId;
            }
            itemResults.Values = revokes;
            Finish();
        }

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
