/*
 * Removes one item instance from a player's or character's inventory through the PlayFab admin
 * API. OnEnter copies the player, character and item instance IDs into a request. On success it
 * optionally logs and then calls Finish. On failure it records the error code's name and fires
 * errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Revokes access to an item in a user's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revokes access to an item in a user's inventory.")]
    public class PVUEActionsAdminRevokeInventoryItem : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;

        /// <summary>
        /// Required in the editor, and its value is always forwarded exactly as entered.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        /// <summary>
        /// Not marked required, yet it is the only input that names which item to revoke.
        /// </summary>
        [Tooltip("Unique PlayFab assigned instance identifier of the item.")]
        public FsmString itemInstanceID;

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
            PlayFab.AdminModels.RevokeInventoryItemRequest request = new PlayFab.AdminModels.RevokeInventoryItemRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value,
            };

            // Nothing from the response is stored; Finish is the only signal of success.
            PlayFabAdminAPI.RevokeInventoryItem(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Revoking Inventory Item was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Revoking Inventory Item! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
