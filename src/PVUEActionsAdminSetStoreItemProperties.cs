/*
 * Builds a PlayFab store item from an item id and two optional price tables, then stores it in an
 * object variable through a ScriptableObject holder. Virtual currency prices and real currency
 * prices each come from a pair of parallel arrays of codes and amounts, matched by index. Each
 * dictionary is set only when both of its arrays are non-empty. The action finishes as soon as the
 * state is entered.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Store Item properties.")]
    public class PVUEActionsAdminSetStoreItemProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog.")]
        public FsmString itemID;

        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key (String) of Key-Value Pair.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;

        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value (Int) of Key-Value Pair.")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

        [Tooltip("Override prices for this item for specific currencies. Key (String) of Key-Value Pair in Dictionary.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray RealCurrency_Keys;

        [Tooltip("Override prices for this item for specific currencies. Value (Int) of Key-Value Pair in Dictionary.")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray RealCurrency_Values;

        [ActionSection("Response Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The Store Item Array to Add to.")]
        [ObjectType(typeof(WeltaLin.AdminModels.StoreItem))]
        public FsmObject storeItem;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Nothing here goes over the network; the store item is only built and stored.
        /// </summary>
        public override void OnEnter()
        {
            var item = new PlayFab.AdminModels.StoreItem();
            item.ItemId = itemID.Value;

            // With keys "GC","RM" and values 100, 199, the virtual price dictionary becomes GC→100
            // and RM→199.
            if (VirtualCurrency_Keys.Values.Length > 0 && VirtualCurrency_Values.Values.Length > 0)
            {
                var currencyKeys = new List<string>();
                var currencyPrices = new List<int>();
                // The loop runs over the values array, so the keys array needs at least as many
                // entries. Extra keys are dropped, and fewer keys throw IndexOutOfRangeException.
                for (int i = 0; i < VirtualCurrency_Values.Values.Length; i++)
                {
                    currencyKeys.Add((string)VirtualCurrency_Keys.Values[i]);
                    currencyPrices.Add((int)VirtualCurrency_Values.Values[i]);
                }

                var virtualPrices = new Dictionary<string, uint>();
                for (int i = 0; i < currencyKeys.Count; i++)
                {
                    // A negative price makes Convert.ToUInt32 throw OverflowException, and a
                    // repeated code makes Dictionary.Add throw ArgumentException.
                    virtualPrices.Add(currencyKeys[i], Convert.ToUInt32(currencyPrices[i]));
                }
                item.VirtualCurrencyPrices = virtualPrices;
            }

            // Here the two arrays must be the same length. The copy loop indexes the keys up to
            // the values count, and the dictionary loop indexes the copied lists up to the keys
            // count, so a mismatch either way throws IndexOutOfRangeException.
            if (RealCurrency_Keys.Length > 0 && RealCurrency_Values.Values.Length > 0)
            {
                var currencyKeys = new List<string>();
                var currencyPrices = new List<int>();
                for (int i = 0; i < RealCurrency_Values.Values.Length; i++)
                {
                    currencyKeys.Add((string)RealCurrency_Keys.Values[i]);
                    currencyPrices.Add((int)RealCurrency_Values.Values[i]);
                }

                var realPrices = new Dictionary<string, uint>();
                for (int i = 0; i < RealCurrency_Keys.Values.Length; i++)
                {
                    realPrices.Add(currencyKeys[i], Convert.ToUInt32(currencyPrices[i]));
                }
                item.RealCurrencyPrices = realPrices;
            }

            var holder = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.StoreItem>();
            holder.storeItem = item;
            storeItem.Value = holder;
            Finish();
        }
    }
}
