/*
 * Takes one catalog item from an array variable by position and copies its identifier, class,
 * catalog version, image address, tag list and three flags into separate variables. Unlike the
 * price action in this set, it reads no currency data and stores no wrapper. The tags arrive as a
 * string array placed in the object array slot, so writing a non-string element into that array
 * later throws ArrayTypeMismatchException. Every output is overwritten on each entry, and Finish
 * ends the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsAdminGetPropertiesFromCatalogItemsIndex : FsmStateAction
	{
        /// <summary>
        /// Expects CatalogItem wrappers, and index picks one of them.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "", 0, 0, 65536)]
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
        [Tooltip("List of item tags. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray tags;
        [Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded. (Read Only)")]
        public FsmBool isStackable;
        [Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs. (Read Only)")]
        public FsmBool isTradable;
        [Tooltip("If true, then an item instance of this type can be used to grant a character to a user. (Read Only)")]
        public FsmBool canBecomeCharacter;       

        public override void OnEnter()
        {
            // An index outside 0 to length minus 1 throws IndexOutOfRangeException, and a wrong
            // element type becomes null through the as cast and throws on the next line.
            CatalogItem getCatalog = catalog.Values[index.Value] as CatalogItem;
            // The wrapper's catalogItem field holds the admin model that every output below reads.
            PlayFab.AdminModels.CatalogItem catalogItem = getCatalog.catalogItem;

            itemID.Value = catalogItem.ItemId;
            itemClass.Value = catalogItem.ItemClass;
            catalogVersion.Value = catalogItem.CatalogVersion;
            itemUrl.Value = catalogItem.ItemImageUrl;
            // A null Tags list gives an empty array, as an empty list does. ToArray makes a
            // snapshot, so later changes to the item's list are not reflected.
            tags.Values = catalogItem.Tags != null ? catalogItem.Tags.ToArray() : new string[0];
            // The three flags are plain bools copied with no conversion.
            isStackable.Value = catalogItem.IsStackable;
            isTradable.Value = catalogItem.IsTradable;
            canBecomeCharacter.Value = catalogItem.CanBecomeCharacter;
            Finish();
        }
	}
}
