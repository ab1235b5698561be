/*
 * Grants items to several players in one PlayFab server call from a PlayMaker state. The grant
 * list comes from an FSM array of wrapper objects, and each wrapper carries a PlayFab ItemGrant
 * that is unwrapped into the request. OnEnter sends the request and returns. The success callback
 * wraps each granted item back into a ScriptableObject for the itemGrantResults array and finishes
 * the action. The error callback stores the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// GrantItemsToUsers grants the given items to users.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified user inventories.")]
    public class PVUEActionsServerGrantItemsToUsers : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("Array of items to grant and the users to whom the items are to be granted.")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemGrant), "", 0, 0, 65536)]
        public FsmArray itemGrants;

        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Array of items granted to users.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.GrantedItemInstance), "", 0, 0, 65536)]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The FSM array must hold elements of the wrapper ItemGrant type, because the as-cast
            // yields null for any other array type and items.Length then cannot be read.
            WeltaLin.ServerModels.ItemGrant[] items = itemGrants.Values as WeltaLin.ServerModels.ItemGrant[];
            PlayFab.ServerModels.ItemGrant[] newItems = new PlayFab.ServerModels.ItemGrant[items.Length];
            // Each slot ends up holding the ItemGrant read from the wrapper at the same index, so
            // the request keeps the inspector order.
            for (int i = 0; i < newItems.Length; i++)
            {
                newItems[i] = new PlayFab.ServerModels.ItemGrant();
                newItems[i] = items[i].itemGrant;
            }

            // catalogVersion applies to the whole batch, not to each grant.
            var request = new GrantItemsToUsersRequest
            {
                ItemGrants = new List<PlayFab.ServerModels.ItemGrant>(newItems),
                CatalogVersion = catalogVersion.Value
            };

            PlayFabServerAPI.GrantItemsToUsers(request, (result) =>
            {
                // Result entries are wrapped one-to-one in reply order. For example, two grants
                // that each give one item would come back as two wrappers, each holding its own
                // PlayFab result.
                WeltaLin.ServerModels.GrantedItemInstance[] newResult = new WeltaLin.ServerModels.GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    newResult[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.GrantedItemInstance>();
                    newResult[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = newResult;

                if (log)
                {
                    Debug.Log("PVUELog - Granting Items To Users was successful (Server)!");
                }
                // The action completes only here; on failure the state is left through errorEvent
                // instead.
                Finish();
            },
            (errorCall) =>
            {
                // Logged regardless of the log flag, and error is set before the event fires so
                // the receiving state sees the code name.
                Debug.Log("PVUELog - There was an error Granting Items To Users (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
