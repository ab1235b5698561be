/*
 * Copies the descriptive fields and flags of one catalog item into separate PlayMaker variables.
 * The item is picked by index from a PlayMaker array of catalog item wrappers. Everything is read
 * from data already in the wrapper, so OnEnter finishes without a network call. Each output
 * variable is written on every entry, so values from an earlier item never remain.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the properties from the Item Catalog.")]

    public class PVUEActionsClientGetPropertiesFromCatalogItemsIndex : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        public FsmArray catalog;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString itemID;
        [Tooltip("Class to which the item belongs. (Read Only)")]
        public FsmString itemClass;
        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmString catalogVersion;
        [Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL. (Read Only)")]
        public FsmString itemUrl;
        [Tooltip("List of item tags. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray tags;
        [Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded. (Read Only)")]
        public FsmBool isStackable;
        [Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs. (Read Only)")]
        public FsmBool isTradable;
        [Tooltip("If true, then an item instance of this type can be used to grant a character to a user. (Read Only)")]
        public FsmBool canBecomeCharacter;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            // The index must be in range and the element must be a CatalogItem wrapper; otherwise
            // this line or the next one throws.
            WeltaLin.ClientModels.CatalogItem tmpCatalogItem = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            PlayFab.ClientModels.CatalogItem tmp = tmpCatalogItem.catalogItem;

            // String fields are copied as they are, with no defaulting, unlike tags below.
            itemID.Value = tmp.ItemId;
            itemClass.Value = tmp.ItemClass;
            catalogVersion.Value = tmp.CatalogVersion;
            itemUrl.Value = tmp.ItemImageUrl;
            // An item with no tag list gets an empty tag array.
            tags.Values = tmp.Tags != null ? tmp.Tags.ToArray() : new string[0];
            // The stackable, tradable and character flags are copied without change. This action
            // only reports them and decides nothing from them.
            isStackable.Value = tmp.IsStackable;
            isTradable.Value = tmp.IsTradable;
            canBecomeCharacter.Value = tmp.CanBecomeCharacter;

            // Finish is called right away, so a state using this action can move on in the same
            // pass.
            Finish();
        }
        #endregion
    }
}
