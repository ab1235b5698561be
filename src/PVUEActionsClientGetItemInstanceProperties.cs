/*
 * Copies the fields of one inventory item, held in a PlayMaker object variable as a wrapper, into
 * separate PlayMaker variables. OnEnter unwraps the PlayFab ItemInstance, copies the text fields
 * directly, turns the two dates into text, parses the use counts and unit price into int, and
 * splits the custom data dictionary into two parallel arrays of keys and values before calling
 * Finish. The use counts, bundle contents and custom data are written only when the item has them.
 */
using UnityEngine;
using System.Collections.Generic;

using PlayFab.ClientModels;
using WeltaLin.ClientModels;

using ItemInstance = WeltaLin.ClientModels.ItemInstance;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Action to read an Item Instance's properties.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves all the Response Properties from the provided Item Instance." )]

    public class PVUEActionsClientGetItemInstanceProperties : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]

        [RequiredField]
        [Tooltip( "Inventory item in the user's current inventory." )]
        [ObjectType( typeof( ItemInstance ) ), UIHint( UIHint.Variable )]
        public FsmObject itemInstance;


        /// <summary>
        /// Inventory Item Instances
        /// </summary>

        [ActionSection( "Response Properties" )]

        [Tooltip( "Unique identifier for the inventory item, as defined in the catalog. (Read Only)" )]
        public FsmString itemID;


        [Tooltip( "Unique item identifier for this specific instance of the item. (Read Only)" )]
        public FsmString itemInstanceID;


        [Tooltip( "Class name for the inventory item, as defined in the catalog. (Read Only)" )]
        public FsmString itemClass;


        /// <summary>
        /// Text from ToString on the date, so its format follows the current culture.
        /// </summary>
        [Tooltip( "Timestamp for when this instance was purchased. (Read Only)" )]
        public FsmString purchaseDate;


        /// <summary>
        /// If the source is a nullable date with no value, its ToString gives an empty string here.
        /// </summary>
        [Tooltip( "Timestamp for when this instance will expire. (Read Only)" )]
        public FsmString expirationDate;


        [Tooltip( "Total number of remaining uses, if this is a consumable item. (Read Only)" )]
        public FsmInt remainingUses;


        [Tooltip( "The number of uses that were added or removed to this item in this call. (Read Only)" )]
        public FsmInt usesIncrementedBy;


        [Tooltip( "Game specific comment associated with this instance when it was added to the user inventory. (Read Only)" )]
        public FsmString annotation;


        [Tooltip( "Catalog version for the inventory item, when this instance was created. (Read Only)" )]
        public FsmString catalogVersion;


        [Tooltip( "Unique identifier for the parent inventory item, as defined in the catalog, for object which were added from a bundle or container. (Read Only)" )]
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


        /// <summary>
        /// customDataKeys and customDataValues are parallel arrays: position i in each belongs to
        /// the same custom data pair.
        /// </summary>
        [Tooltip( "A set of custom key pairs on the inventory item. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray customDataKeys;


        [Tooltip( "A set of custom value pairs on the inventory item. (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray customDataValues;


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
        /// Precondition: itemInstance must hold a WeltaLin ItemInstance wrapper with its inner
        /// itemInstance set; otherwise the as cast gives null and the next line throws
        /// NullReferenceException.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Item Instance
            ItemInstance jrItemInstance = ( itemInstance.Value ) as ItemInstance;
            PlayFab.ClientModels.ItemInstance PlayFabItemInstance = jrItemInstance.itemInstance;

            // Assign the Item Instance properties
            itemID.Value = PlayFabItemInstance.ItemId;
            itemInstanceID.Value = PlayFabItemInstance.ItemInstanceId;
            itemClass.Value = PlayFabItemInstance.ItemClass;
            purchaseDate.Value = PlayFabItemInstance.PurchaseDate.ToString();
            expirationDate.Value = PlayFabItemInstance.Expiration.ToString();

            // When the count is null this output is not written at all, so it keeps whatever value
            // the variable already held; the same applies to usesIncrementedBy below.
            if ( PlayFabItemInstance.RemainingUses != null )
            {
                // The count is turned into its decimal text and parsed back as int. For example, 5
                // becomes "5" and then 5, while a count above 2147483647 throws OverflowException.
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
            // This line has no null check, and a price above 2147483647 makes int.Parse throw
            // OverflowException.
            unitPrice.Value = int.Parse( PlayFabItemInstance.UnitPrice.ToString() );

            if ( PlayFabItemInstance.BundleContents != null )
            {
                // Writes the string storage of the array directly from the bundle list, in list
                // order.
                bundleContents.stringValues = PlayFabItemInstance.BundleContents.ToArray();
            }

            if ( PlayFabItemInstance.CustomData != null )
            {
                // The copy has the same pairs as CustomData, and its Keys and Values enumerate in
                // matching order. For example, {"color":"red","size":"L"} gives keys
                // ["color","size"] and values ["red","L"] with the same positions.
                Dictionary<string, string> items = new Dictionary<string, string>( PlayFabItemInstance.CustomData );

                Dictionary<string, string>.KeyCollection keyCol = items.Keys;
                List<string> itemKeys = new List<string>( keyCol );
                // Replaces the whole key array; the value array below is replaced the same way, so
                // both stay the same length.
                customDataKeys.Values = itemKeys.ToArray();

                Dictionary<string, string>.ValueCollection valueCol = items.Values;
                List<string> itemValues = new List<string>( valueCol );
                customDataValues.Values = itemValues.ToArray();
            }

            // End action
            Finish();
        }
    }
}
