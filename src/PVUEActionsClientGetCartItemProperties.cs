/*
 * Reads a PlayMaker object variable holding a CartItem wrapper, takes the inner cart item from it,
 * copies its text fields and its three currency collections into the action's output variables,
 * then finishes at once. Each currency collection is split into a string keys array and an int
 * values array, and a missing collection gives two empty arrays. No request is made and the action
 * never waits, so the outputs are ready for the state's next actions.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves all the Response Properties from the provided Cart Item.")]
    public class PVUEActionsClientGetCartItemProperties : FsmStateAction
    {
		#region Editor Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.CartItem))]
        [Tooltip("Item in the cart.")]
        public FsmObject cartItem;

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

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Runs once on each entry into the state, and every output is written before Finish is
        /// called.
        /// </summary>
        public override void OnEnter()
        {
            // The as-cast gives null when the variable holds no CartItem wrapper, and reading
            // value.cartItem then throws NullReferenceException, so cartItem must be set to such
            // an object before entry.
            var value = cartItem.Value as WeltaLin.ClientModels.CartItem;
            var req = value.cartItem;

            itemID.Value = req.ItemId;
            itemClass.Value = req.ItemClass;
            itemInstanceID.Value = req.ItemInstanceId;
            displayName.Value = req.DisplayName;
            description.Value = req.Description;

            // A null collection becomes an empty list, so the output arrays are cleared instead of
            // keeping the previous item's prices. Keys and values come from the same collection,
            // giving two arrays of equal length that are read side by side.
            List<string> collectionKeys = req.VirtualCurrencyPrices != null ? new List<string> (req.VirtualCurrencyPrices.Keys) : new List<string>();
            List<uint> collectionValues = req.VirtualCurrencyPrices != null ? new List<uint>(req.VirtualCurrencyPrices.Values) : new List<uint>();

            VirtualCurrencyPrices_Keys.Values = collectionKeys.ToArray();
            // Values are boxed as int, not uint, to match the array's VariableType.Int, so a price
            // of 250 is stored as the int 250.
            VirtualCurrencyPrices_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                // Convert.ToInt32 throws OverflowException for any uint above 2147483647, so such
                // a price stops the action before Finish.
                VirtualCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            // The same two lists are reused for real-currency prices, with the same rule that null
            // gives empty.
            collectionKeys = req.RealCurrencyPrices != null ? new List<string>(req.RealCurrencyPrices.Keys) : new List<string>();
            collectionValues = req.RealCurrencyPrices != null ? new List<uint>(req.RealCurrencyPrices.Values) : new List<uint>();

            RealCurrencyPrices_Keys.Values = collectionKeys.ToArray();
            RealCurrencyPrices_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                RealCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            // VCAmount holds the currency amounts granted on purchase and is split the same way
            // into VCAmounts_Keys and VCAmounts_Values.
            collectionKeys = req.VCAmount != null ? new List<string>(req.VCAmount.Keys) : new List<string>();
            collectionValues = req.VCAmount != null ? new List<uint>(req.VCAmount.Values) : new List<uint>();

            VCAmounts_Keys.Values = collectionKeys.ToArray();
            VCAmounts_Values.Values = new System.Object[collectionValues.Count];
            for (int i = 0; i < collectionValues.Count; i++)
            {
                VCAmounts_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
            }

            // Finish ends the action right after the copy, and no per-frame work follows.
            Finish();
        }
    }
}
