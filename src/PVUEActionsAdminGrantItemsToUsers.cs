/*
 * Grants catalog items to one or more players in a single PlayFab admin call and hands back the
 * granted instances as FSM objects. OnEnter unwraps the PlayFab grant carried by each wrapper
 * object in itemGrants into a request list. The success callback wraps every returned granted
 * instance in a new ScriptableObject and stores them in itemGrantResults before calling Finish. On
 * failure nothing is stored except the error code's name, and errorEvent fires.
 */
namespace HutongGames.PlayMaker.Actions
{
    using WeltaLin.AdminModels;
    using PlayFab;
    using System.Collections.Generic;
    using Debug = UnityEngine.Debug;
    using ScriptableObject = UnityEngine.ScriptableObject;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Adds the specified items to the specified user inventories.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds the specified items to the specified user inventories.")]
    public class PVUEActionsAdminGrantItemsToUsers : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of items to grant and the users to whom the items are to be granted.")]
        [ArrayEditor(typeof(ItemGrant), "")]
        [UIHint(UIHint.Variable)]
        public FsmArray itemGrants;
        /// <summary>
        /// Not marked required; its Value is sent as it stands.
        /// </summary>
        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Array of items granted to users.")]
        [ArrayEditor(typeof(GrantedItemInstance), "")]
        [UIHint(UIHint.Variable)]
        public FsmArray itemGrantResults;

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
            // The as-cast gives an array only if the stored array's runtime type is an ItemGrant
            // wrapper array; otherwise it is null and the Length read below throws before any
            // request is sent.
            ItemGrant[] tempItemGrants = itemGrants.Values as ItemGrant[];
            PlayFab.AdminModels.ItemGrant[] tempItemGrants_ = new PlayFab.AdminModels.ItemGrant[tempItemGrants.Length];
            for (int i = 0; i < tempItemGrants_.Length; i++)
            {
                tempItemGrants_[i] = new PlayFab.AdminModels.ItemGrant();
                // The request carries the PlayFab grant held by each wrapper, in the same order as
                // itemGrants.
                tempItemGrants_[i] = tempItemGrants[i].itemGrant;
            }

            PlayFab.AdminModels.GrantItemsToUsersRequest request = new PlayFab.AdminModels.GrantItemsToUsersRequest
            {
                ItemGrants = new List<PlayFab.AdminModels.ItemGrant>(tempItemGrants_),
                CatalogVersion = catalogVersion.Value
            };

            PlayFabAdminAPI.GrantItemsToUsers(request, (result) =>
            {
                // One new wrapper per returned result, in response order; an empty result list
                // yields an empty array.
                GrantedItemInstance[] tempResults_ = new GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    tempResults_[i] = ScriptableObject.CreateInstance<GrantedItemInstance>();
                    tempResults_[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = tempResults_ as object[];

                if (log)
                {
                    Debug.Log("PVUELog - Granting Items To Users was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Granting Items To Users! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
