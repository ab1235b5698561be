/*
 * Takes one catalog item from an array variable by position and turns its virtual and real
 * currency price dictionaries into four parallel array variables: currency codes and their
 * matching amounts for each kind. Each dictionary is split into a key list and a value list, and
 * position i in a codes array matches position i in the amounts array. The output arrays are
 * replaced, not appended to, so each entry overwrites the previous result.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Currency properties using given index.")]
	public class PVUEActionsAdminGetPricesFromCatalogItemsIndex : FsmStateAction
	{
        /// <summary>
        /// The array must hold CatalogItem wrappers, and index chooses the item whose prices are
        /// read.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "", 0, 0, 65536)]
        public FsmArray catalog;
        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;
               
        [ActionSection("Response Properties")]

        [Tooltip("The virtual currencies being used. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Currencies;
        [Tooltip("The virtual currency values. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Amounts;
        [Tooltip("The real currencies being used. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray RealCurrency_Currencies;
        [Tooltip("The real currency values. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray RealCurrency_Amounts;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            // An index outside 0 to length minus 1 throws IndexOutOfRangeException, and an element
            // that is not a CatalogItem becomes null and throws on the next line.
            CatalogItem getCatalog = catalog.Values[index.Value] as CatalogItem;
            PlayFab.AdminModels.CatalogItem catalogItem = getCatalog.catalogItem;

            // Keys and Values of one Dictionary enumerate in the same order, which keeps the two
            // lists paired. A null dictionary counts as empty.
            Dictionary<string, uint> virtualPrices = catalogItem.VirtualCurrencyPrices ?? new Dictionary<string, uint>();
            List<string> keyList = new List<string>(virtualPrices.Keys);
            List<uint> valueList = new List<uint>(virtualPrices.Values);
            // New object arrays sized to the dictionary replace any earlier contents, and an empty
            // dictionary gives two zero-length arrays. For example, prices {"AB": 100, "CD": 5}
            // give codes ["AB", "CD"] and amounts [100, 5], in the dictionary's enumeration order.
            VirtualCurrency_Currencies.Values = new object[keyList.Count];
            VirtualCurrency_Amounts.Values = new object[valueList.Count];
            for (int i = 0; i < valueList.Count; i++)
            {
                VirtualCurrency_Currencies.Values[i] = keyList[i];
                // Prices are uint, and Convert.ToInt32 throws OverflowException for any price
                // above 2,147,483,647. The arrays are then left partly filled and the
                // real-currency outputs keep their old values.
                VirtualCurrency_Amounts.Values[i] = System.Convert.ToInt32(valueList[i]);
            }

            Dictionary<string, uint> realPrices = catalogItem.RealCurrencyPrices ?? new Dictionary<string, uint>();
            // The same two list variables are reassigned to new lists for the real prices, so
            // nothing carries over from the virtual ones.
            keyList = new List<string>(realPrices.Keys);
            valueList = new List<uint>(realPrices.Values);
            RealCurrency_Currencies.Values = new object[keyList.Count];
            RealCurrency_Amounts.Values = new object[valueList.Count];
            for (int i = 0; i < valueList.Count; i++)
            {
                RealCurrency_Currencies.Values[i] = keyList[i];
                // The same overflow rule applies to real-currency amounts.
                RealCurrency_Amounts.Values[i] = System.Convert.ToInt32(valueList[i]);
            }
            Finish();
        }
	}
}
