/*
 * Picks one CartItem wrapper out of a PlayMaker array by index and copies the inner cart item's
 * text fields and its three currency collections into output variables. It also stores the picked
 * wrapper in an object variable. Each currency collection is split into parallel string-key and
 * int-value arrays, with an empty pair when the collection is missing. The stored wrapper has the
 * type the single cart item property action reads, so stepping index lets a state walk a whole
 * cart.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Cart Item properties using given index.")]
    public class PVUEActionsClientGetCartItemPropertiesFromIndex : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CartItem))]
        [Tooltip("Array of items to purchase.")]
        public FsmArray contents;
        /// <summary>
        /// Zero-based position in contents. It must be below contents.Length, or the array read
        /// throws IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for the catalog item. (Read Only)")]
        public FsmString itemID;
        [Tooltip("Class name to which catalog item belongs. (Read Only)")]
        public FsmString itemClass;
        [Tooltip("Unique instance identifier for this catalog item. (Read Only)")]
        public FsmString itemInstanceID;
        [Tooltip("Display name for the catalog item. (Read Only)")]
        public FsmString displayName;
        [Tooltip("Description of the catalog item. (Read Only)")]
        public FsmString description;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Cost of the catalog item for each applicable virtual currency. Key (String) in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Cost of the catalog item for each applicable virtual currency. Value (Int) in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Values;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Cost of the catalog item for each applicable real world currency. Key (String) in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Cost of the catalog item for each applicable real world currency. Value (Int) in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Values;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Key (String) in Key-Value pair. (Read Only)")]
        public FsmArray VCAmounts_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Value (Int) in Key-Value pair. (Read Only)")]
        public FsmArray VCAmounts_Values;
        /// <summary>
        /// Receives the wrapper taken from contents at index, in the wrapper type and not as the
        /// inner item.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.CartItem))]
        [Tooltip("Store the current Cart Item Info.")]
        public FsmObject storeCartItem;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        public override void OnEnter()
        {
            // With three entries, index 2 reads the last one and index 3 throws. An element that
            // is not a CartItem wrapper casts to null, and reading value.cartItem then throws.
            var value = contents.Values[index.Value] as WeltaLin.ClientModels.CartItem;
            var req = value.cartItem;

            itemID.Value = req.ItemId;
            itemClass.Value = req.ItemClass;
            itemInstanceID.Value = req.ItemInstanceId;
            displayName.Value = req.DisplayName;
            description.Value = req.Description;

            // A null collection gives empty lists, so the outputs are cleared instead of keeping
            // the previous entry's prices. Keys and values come from one collection and give
            // equal-length arrays.
            List<string> collectionKeys = req.VirtualCurrencyPrices != null ? new List<string>(req.VirtualCurrencyPrices.Keys) : new List<string>();
            List<uint> collectionValues = req.VirtualCurrencyPrices != null ? new List<uint>(req.VirtualCurrencyPrices.Values) : new List<uint>();

            VirtualCurrencyPrices_Keys.Values = collectionKeys.ToArray();
            // Values are boxed as int to match VariableType.Int, so a uint price of 40 is stored
            // as the int 40.
            VirtualCurrencyPrices_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                // A uint above 2147483647 makes Convert.ToInt32 throw OverflowException, and the
                // action then stops before Finish.
                VirtualCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            collectionKeys = req.RealCurrencyPrices != null ? new List<string>(req.RealCurrencyPrices.Keys) : new List<string>();
            collectionValues = req.RealCurrencyPrices != null ? new List<uint>(req.RealCurrencyPrices.Values) : new List<uint>();

            RealCurrencyPrices_Keys.Values = collectionKeys.ToArray();
            RealCurrencyPrices_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                RealCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            // The purchase-granted amounts in VCAmount follow the same null-to-empty and int
            // conversion rules.
            collectionKeys = req.VCAmount != null ? new List<string>(req.VCAmount.Keys) : new List<string>();
            collectionValues = req.VCAmount != null ? new List<uint>(req.VCAmount.Values) : new List<uint>();

            VCAmounts_Keys.Values = collectionKeys.ToArray();
            VCAmounts_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                VCAmounts_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            // The wrapper is stored only after every output has been written, so an exception
            // above leaves storeCartItem unchanged.
            storeCartItem.Value = value;

            // Finishing in OnEnter lets the state move on without any per-frame update.
            Finish();
        }
    }

}
