/*
 * Picks one inventory item out of a PlayMaker array by position and copies its fields into
 * separate PlayMaker variables, as the single-item action does. OnEnter reads the element at
 * index, unwraps the PlayFab ItemInstance, copies the text fields, turns the dates into text,
 * parses the counts and price into int, splits custom data into parallel key and value arrays,
 * stores the chosen wrapper in storeItemInstance and then calls Finish. The use counts, bundle
 * contents and custom data are written only when the selected item has them.
 */
using UnityEngine;
using System.Collections.Generic;

using PlayFab.ClientModels;
using WeltaLin.ClientModels;

using ItemInstance = WeltaLin.ClientModels.ItemInstance;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Action to read an Item Instance's properties from an array.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves the item items using the given index." )]

    public class PVUEActionsClientGetItemInstancePropertiesFromIndex : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]
        
        [UIHint( UIHint.Variable )]
        [Tooltip( "Array of item items in the user's current item." )]
        [ArrayEditor( typeof( ItemInstance ) )]
        public FsmArray itemInstance;


        /// <summary>
        /// Zero-based position in itemInstance.Values; with 4 items, 0 to 3 are valid, while 4 or a
        /// negative value throws IndexOutOfRangeException in OnEnter.
        /// </summary>
        [Tooltip( "The index of the value in the array." )]
        public FsmInt index;


        /// <summary>
        /// Inventory Item Instances
        /// </summary>

        [ActionSection( "Response Properties - Inventory Item Instances" )]

        [Tooltip( "Unique identifier for the item item, as defined in the catalog. (Read Only)" )]
        public FsmString itemID;


        [Tooltip( "Unique item identifier for this specific instance of the item. (Read Only)" )]
        public FsmString itemInstanceID;


        [Tooltip( "Class name for the item item, as defined in the catalog. (Read Only)" )]
        public FsmString itemClass;


        [Tooltip( "Timestamp for when this instance was purchased. (Read Only)" )]
        public FsmString purchaseDate;


        [Tooltip( "Timestamp for when this instance will expire. (Read Only)" )]
        public FsmString expirationDate;


        [Tooltip( "Total number of remaining uses, if this is a consumable item. (Read Only)" )]
        public FsmInt remainingUses;


        [Tooltip( "The number of uses that were added or removed to this item in this call. (Read Only)" )]
        public FsmInt usesIncrementedBy;


        [Tooltip( "Game specific comment associated with this instance when it was added to the user item. (Read Only)" )]
        public FsmString annotation;


        [Tooltip( "Catalog version for the item item, when this instance was created. (Read Only)" )]
        public FsmString catalogVersion;


        [Tooltip( "Unique identifier for the parent item item, as defined in the catalog, for object which were added from a bundle or container. (Read Only)" )]
        public FsmString bundleParent;


        [Tooltip( "CatalogItem DisplayName at the time this item was purchased. (Read Only)" )]
        public FsmString displayName;


        [Tooltip( "Currency type for the cost of the catalog item. (Read Only)" )]
        public FsmString unitCurrency;


        [Tooltip( "Cost of the catalog item in the given currency. (Read Only)" )]
        public FsmInt unitPrice;


        [Tooltip( "Array of unique items that were awarded when this catalog item was purchased. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray bundleContents;


        [Tooltip( "A set of custom key pairs on the item item. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray customDataKeys;


        [Tooltip( "A set of custom value pairs on the item item. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray customDataValues;


        /// <summary>
        /// Receives the wrapper object taken from the array, so another action that takes a single
        /// ItemInstance object can use the selected item directly.
        /// </summary>
        [UIHint( UIHint.Variable )]
        [Tooltip( "Store the current Item Instance Info." )]
        [ObjectType( typeof( ItemInstance ) )]
        public FsmObject storeItemInstance;


        /// <summary>
        /// Miscellaneous Properties
        /// </summary>

        [ActionSection( "Miscellaneous Properties" )]

        [Tooltip( "Gets the error string fired." )]
        public FsmString error;


        [Tooltip( "Turn on the provide the debug info." )]
        public bool log;


        [Tooltip( "Fire this event when a Login error is received." )]
        public FsmEvent errorEvent;
        #endregion


        /// <summary>
        /// Precondition: the element at index must be a WeltaLin ItemInstance wrapper with its
        /// inner itemInstance set; a null element or another type makes the as cast yield null, and
        /// the next line throws NullReferenceException.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Item Instance
            ItemInstance jrItemInstance = ( itemInstance.Values[index.Value] ) as ItemInstance;
            PlayFab.ClientModels.ItemInstance PlayFabItemInstance = jrItemInstance.itemInstance;

            // Assign the Item Instance properties
            itemID.Value = PlayFabItemInstance.ItemId;
            itemInstanceID.Value = PlayFabItemInstance.ItemInstanceId;
            itemClass.Value = PlayFabItemInstance.ItemClass;
            // Both dates become ToString text in the current culture; a nullable date with no
            // value gives an empty string.
            purchaseDate.Value = PlayFabItemInstance.PurchaseDate.ToString();
            expirationDate.Value = PlayFabItemInstance.Expiration.ToString();

            // Skipped when the count is null, leaving the output as it was; usesIncrementedBy
            // below follows the same rule.
            if ( PlayFabItemInstance.RemainingUses != null )
            {
                // The count goes through its decimal text to reach int. For example, 12 becomes
                // "12" and then 12, while a count above 2147483647 throws OverflowException.
                remainingUses.Value = int.Parse( PlayFabItemInstance.RemainingUses.ToString() );
            }

            if ( PlayFabItemInstance.UsesIncrementedBy != null )
            {
                usesIncrementedBy.Value = int.Parse( PlayFabItemInstance.UsesIncrementedBy.ToString() );
            }

            annotation.Value = PlayFabItemInstance.Annotation;
            catalogVersion.Value = PlayFabItemInstance.CatalogVersion;
            bundleParent.Value = PlayFabItemInstance.BundleParent;
            displayName.Value = PlayFabItemInstance.DisplayName;
            unitCurrency.Value = PlayFabItemInstance.UnitCurrency;
            // The price is parsed without a null check, and a value above 2147483647 throws
            // OverflowException.
            unitPrice.Value = int.Parse( PlayFabItemInstance.UnitPrice.ToString() );

            if ( PlayFabItemInstance.BundleContents != null )
            {
                bundleContents.stringValues = PlayFabItemInstance.BundleContents.ToArray();
            }

            if ( PlayFabItemInstance.CustomData != null )
            {
                // Keys and Values of this copy enumerate in matching order, so
                // {"color":"red","size":"L"} yields keys ["color","size"] and values ["red","L"],
                // paired by position.
                Dictionary<string, string> items = new Dictionary<string, string>( PlayFabItemInstance.CustomData );

                Dictionary<string, string>.KeyCollection keyCol = items.Keys;
                List<string> itemKeys = new List<string>( keyCol );
                // Both arrays are replaced as a whole, so they always have the same length after
                // this block.
                customDataKeys.Values = itemKeys.ToArray();

                Dictionary<string, string>.ValueCollection valueCol = items.Values;
                List<string> itemValues = new List<string>( valueCol );
                customDataValues.Values = itemValues.ToArray();
            }

            // Set after every other output, so storeItemInstance matches the values just read for
            // this index.
            storeItemInstance.Value = jrItemInstance;

            // End action
            Finish();
        }
    }
}
