/*
 * Writes a catalog of virtual goods for a given catalog version through the admin API. OnEnter
 * unwraps each WeltaLin CatalogItem in Catalog to its inner backend CatalogItem and sends that
 * list with CatalogVersion in one request. On success the action optionally logs and finishes. On
 * failure it always logs, stores the error text in error and sends errorEvent without calling
 * Finish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates the catalog configuration of all virtual goods for the specified catalog version.")]

    public class PVUEActionsAdminSetCatalogItems : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [RequiredField]
        [Tooltip("Which catalog is being updated?")]
        public FsmString CatalogVersion;

        /// <summary>
        /// Items are passed as the CatalogItem wrappers that GetCatalogItems outputs; each one
        /// supplies its inner backend item.
        /// </summary>
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
        public FsmArray Catalog;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Affects only the success log.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent when the set call fails, after error is filled.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Catalog must hold WeltaLin CatalogItem wrappers, as the get-catalog action outputs. The
        /// inner objects are passed by reference, not copied, so the request sends exactly the
        /// objects the wrappers hold. For example, three wrappers give a three-item list in the
        /// same order.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Catalog Array List
            List<CatalogItem> catalogs = new List<CatalogItem>(Array.ConvertAll(Catalog.Values as WeltaLin.AdminModels.CatalogItem[], item => item.catalogItem));

            // Creating Request
            UpdateCatalogItemsRequest request = new UpdateCatalogItemsRequest {CatalogVersion = CatalogVersion.Value, Catalog = catalogs  };

            // Creating Code for Setting Catalog Items
            PlayFabAdminAPI.SetCatalogItems(request,
            result =>
            {

                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Setting Catalog Items was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Setting Catalog Items! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
