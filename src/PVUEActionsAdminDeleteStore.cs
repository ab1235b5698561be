/*
 * Deletes one virtual item store through the admin API when the state is entered. OnEnter sends
 * the catalog version and store identifier in a single request. On success the action optionally
 * logs and finishes. On failure it always logs, copies the error text into error and sends
 * errorEvent without finishing.
 */
using System;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Deletes an existing virtual item store.")]

    public class PVUEActionsAdminDeleteStore : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [Tooltip("Catalog version of the store to delete. If null, uses the default catalog.")]
        public FsmString catalogVersion;

        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be deleted.")]
        public FsmString storeID;

        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success log; the failure message prints regardless.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired when the delete call fails, after error is filled.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Both values are read once at entry, so later edits to the variables don't affect a
        /// request already sent; the action then waits for a callback.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Deleting Virtual Store Request
            DeleteStoreRequest request = new DeleteStoreRequest  { CatalogVersion = catalogVersion.Value, StoreId = storeID.Value };

            // Creating Code For Deleting Virtual Store
            PlayFabAdminAPI.DeleteStore(request,
            result =>
            {
                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Deleting Store was successful (Admin)!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Deleting Store (Admin)! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
