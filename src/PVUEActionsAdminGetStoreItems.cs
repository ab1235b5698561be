/*
 * Fetches the items of one store through the admin API and outputs them as wrapper objects.
 * OnEnter sends the store identifier and catalog version together. On success every backend
 * StoreItem in the result is wrapped in a new ScriptableObject of the WeltaLin StoreItem type,
 * that array replaces store's values, and the action finishes. On failure it always logs, copies
 * the error text into error and sends errorEvent without calling Finish.
 */
using System;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;
using WeltaLin.AdminModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]

    public class PVUEActionsAdminGetStoreItems : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is being requested.")]
        public FsmString storeID;

        [Tooltip("Catalog version to store items from. Use default catalog version if null.")]
        public FsmString catalogVersion;


        // Response Properties
        [ActionSection("Response Properties")]


        [UIHint(UIHint.Variable)]
        [Tooltip("Array of items which can be purchased from this store. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem))]
        public FsmArray store;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success log.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent on failure once error is filled.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Creating Request
            GetStoreItemsRequest request = new GetStoreItemsRequest { StoreId = storeID.Value, CatalogVersion = catalogVersion.Value };

            // Creating Code for Getting Store Items
            PlayFabAdminAPI.GetStoreItems(request,
            result =>
            {
                // Creating Free Array
                WeltaLin.AdminModels.StoreItem[] categoryTempArray = new WeltaLin.AdminModels.StoreItem[result.Store.Count];

                // Converting Result Arrays Into Store Item Class and Setting The Value for Each Category
                for (int i = 0; i < (result.Store.Count); i++)
                {
                    // The array's element type is the wrapper, matching the ArrayEditor type on
                    // store, so each backend item is held by its own newly created instance; an
                    // empty store gives an empty array.
                    categoryTempArray[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.StoreItem>();
                    // Only the reference is stored; the wrapper exposes the same backend object
                    // the result returned.
                    categoryTempArray[i].storeItem = result.Store[i];
                }

                // Overwrites any previous contents, including those from an earlier entry into the
                // state.
                store.Values = categoryTempArray;

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Store Items was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Store Items! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
