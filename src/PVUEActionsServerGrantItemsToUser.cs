/*
 * Grants a list of catalog items to one player through the PlayFab server API from inside a
 * PlayMaker state. OnEnter copies the inspector-bound FSM variables into a request, starts the
 * asynchronous call and returns right away. When the call succeeds, the callback wraps each
 * granted item in a ScriptableObject, stores the wrappers in an FSM array and finishes the action.
 * When it fails, the other callback records the error and fires an event instead of finishing.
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
    /// GrantItemsToUser adds the given items to a user's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified user's inventory.")]
    public class PVUEActionsServerGrantItemsToUser : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmString[] itemIDs;

        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        [Tooltip("String detailing any additional information concerning this operation.")]
        public FsmString annotation;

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
            // Each FsmString is unwrapped to its current string in inspector order, so the request
            // lists the IDs in the same order. A repeated ID appears twice, and an empty itemIDs
            // array sends an empty list.
            List<string> ids = new List<string>();
            for (int i = 0; i < itemIDs.Length; i++)
            {
                ids.Add(itemIDs[i].Value);
            }

            // Every value is read once, here; changing the FSM variables after the state is
            // entered does not affect this request.
            var request = new GrantItemsToUserRequest
            {
                PlayFabId = playfabID.Value,
                ItemIds = ids,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };

            PlayFabServerAPI.GrantItemsToUser(request, (result) =>
            {
                // This runs when the server replies, after OnEnter has already returned. Each
                // PlayFab result is put in a new ScriptableObject because the FsmArray is declared
                // to hold that wrapper type. For example, three granted items give an array of
                // three wrappers in reply order.
                WeltaLin.ServerModels.GrantedItemInstance[] newResults = new WeltaLin.ServerModels.GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    newResults[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.GrantedItemInstance>();
                    newResults[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = newResults;

                if (log)
                {
                    Debug.Log("PVUELog - Granting Items To User was successful (Server)!");
                }
                // Finish is reached only on success, so the state keeps this action active until
                // one of the two callbacks runs.
                Finish();
            },
            (errorCall) =>
            {
                // This is logged whether or not log is set. The error code's name is stored in
                // error before errorEvent is sent, so the next state can read it. Finish is not
                // called on this path.
                Debug.Log("PVUELog - There was an error Granting Items To User (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
