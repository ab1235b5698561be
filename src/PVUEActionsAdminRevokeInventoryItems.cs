/*
 * Revokes a batch of inventory items, possibly across several players and characters, in one
 * PlayFab admin call. OnEnter unwraps the PlayFab revoke entry held by each wrapper object in
 * items into the request list and sends it. On success it only logs and finishes. On failure the
 * error code's name goes to error and errorEvent fires, with the action left unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
    using WeltaLin.AdminModels;
    using PlayFab;
    using System.Collections.Generic;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Revokes access for up to 25 items across multiple users and characters.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revokes access for up to 25 items across multiple users and characters.")]
    public class PVUEActionsAdminRevokeInventoryItems : FsmStateAction
    {
        #region Variables
        /// <summary>
        /// The 1-to-25 range in the tooltip is not checked here; the request list is exactly as
        /// long as this array.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of player items to revoke, between 1 and 25 items.")]
        [ArrayEditor(typeof(RevokeInventoryItem), "")]
        [UIHint(UIHint.Variable)]
        public FsmArray items;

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
            // The as-cast yields null unless the stored array's runtime type is a
            // RevokeInventoryItem wrapper array, and in that case the Length read below throws
            // before anything is sent.
            RevokeInventoryItem[] tempItems = items.Values as RevokeInventoryItem[];
            PlayFab.AdminModels.RevokeInventoryItem[] tempItems_ = new PlayFab.AdminModels.RevokeInventoryItem[tempItems.Length];
            for (int i = 0; i < tempItems_.Length; i++)
            {
                tempItems_[i] = new PlayFab.AdminModels.RevokeInventoryItem();
                // Entries keep the order of items.
                tempItems_[i] = tempItems[i].revokeInventoryItem;
            }

            PlayFab.AdminModels.RevokeInventoryItemsRequest request = new PlayFab.AdminModels.RevokeInventoryItemsRequest
            {
                Items = new List<PlayFab.AdminModels.RevokeInventoryItem>(tempItems_)
            };

            PlayFabAdminAPI.RevokeInventoryItems(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Revoking Inventory Items was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Revoking Inventory Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
