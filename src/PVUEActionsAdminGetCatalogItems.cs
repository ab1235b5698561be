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

    public class PVUEActionsAdminGetCatalogItems : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [Tooltip("Which catalog is being requested?")]
        public FsmString catalogVersion;

        // Response Properties
        [ActionSection("Response Properties")]


        [UIHint(UIHint.Variable)]
        [Tooltip("User statistics for the requested user. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
        public FsmArray catalog;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Gates only the success log.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired only on failure; Finish is not called in that path.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Requests the catalog. The result is wrapped before it is stored, because the array
        /// element type is the WeltaLin CatalogItem, not the backend model.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Request
            GetCatalogItemsRequest request = new GetCatalogItemsRequest { CatalogVersion = catalogVersion.Value };

            // Creating Code for Getting Catalog Items
            PlayFabAdminAPI.GetCatalogItems(request,
            result =>
            {
                // Creating Free Array
                WeltaLin.AdminModels.CatalogItem[] categoryTempArray = new WeltaLin.AdminModels.CatalogItem[result.Catalog.Count];

                // Converting Result Arrays Into Catalog Item Class and Setting The Value for Each Category
                for (int i = 0; i < (result.Catalog.Count); i++)
                {
                    // ScriptableObject instances must be made with CreateInstance rather than new,
                    // so that Unity can track them.
                    categoryTempArray[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItem>();
                    // Stores a reference to the backend item as returned; its fields are not
                    // copied.
                    categoryTempArray[i].catalogItem = result.Catalog[i];
                }

                // Replaces the whole array, so an empty catalog leaves catalog with zero elements.
                catalog.Values = categoryTempArray;
                
                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Catalog Items was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Getting Catalog Items! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
