/*
 * Reads the display name and description of one catalog item, picked by position from a PlayMaker
 * array of catalog item wrappers. It finishes at once, since no network call is made.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Displayed To Players properties using given index.")]

    public class PVUEActionsClientGetDisplayedFromCatalogItemsIndex : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        public FsmArray catalog;
        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString displayName;
        [Tooltip("Class to which the item belongs. (Read Only)")]
        public FsmString description;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            // index must be within 0 to the array length minus one, and the element must be a
            // CatalogItem wrapper. An out-of-range index throws, and any other element type makes
            // the cast null, so the next line throws.
            WeltaLin.ClientModels.CatalogItem tmpCatalogItem = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            PlayFab.ClientModels.CatalogItem tmp = tmpCatalogItem.catalogItem;

            displayName.Value = tmp.DisplayName;
            description.Value = tmp.Description;


            Finish();
        }
        #endregion
    }
}
