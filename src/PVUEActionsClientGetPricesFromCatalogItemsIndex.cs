/*
 * Copies the virtual and real currency prices of one catalog item into four parallel PlayMaker
 * arrays of currency codes and amounts. The item is chosen by index from a PlayMaker array of
 * catalog item wrappers. No request is made, because the item data is already in the wrapper, so
 * Finish is called at the end of OnEnter.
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
    [Tooltip("Retrieves the Item Catalog Currency properties using given index.")]

    public class PVUEActionsClientGetPricesFromCatalogItemsIndex : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        public FsmArray catalog;
        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("The virtual currencies being used. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Currencies;
        [Tooltip("The virtual currency values. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Amounts;
        [Tooltip("The real currencies being used. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray RealCurrency_Currencies;
        [Tooltip("The real currency values. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray RealCurrency_Amounts;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            // index must be in range and the element must be a CatalogItem wrapper, or this line
            // or the next one throws.
            WeltaLin.ClientModels.CatalogItem tmpCatalogItem = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            PlayFab.ClientModels.CatalogItem tmp = tmpCatalogItem.catalogItem;

            // Keys and Values are both read from the same dictionary, so position i in each list
            // belongs to the same price. A null price dictionary gives two empty lists.
            List<string> virtualCurrencies = tmp.VirtualCurrencyPrices != null ? new List<string>(tmp.VirtualCurrencyPrices.Keys) : new List<string>();
            List<uint> virtualAmounts = tmp.VirtualCurrencyPrices != null ? new List<uint>(tmp.VirtualCurrencyPrices.Values) : new List<uint>();

            VirtualCurrency_Currencies.Values = new object[virtualCurrencies.Count];
            VirtualCurrency_Amounts.Values = new object[virtualAmounts.Count];
            // Amounts are uint in the catalog and are converted to int for the PlayMaker arrays;
            // for example, a price of 150 in currency CC becomes CC at index 0 and the int 150 at
            // index 0. Convert.ToInt32 throws OverflowException for values above int.MaxValue.
            for (int i = 0; i < virtualAmounts.Count; i++) {
                VirtualCurrency_Currencies.Values[i] = virtualCurrencies[i];
                VirtualCurrency_Amounts.Values[i] = System.Convert.ToInt32(virtualAmounts[i]);
            }

            // Real prices may be absent. In that case the real currency arrays are emptied.
            if (tmp.RealCurrencyPrices != null) {
                // The virtual lists are reused to hold the real prices. The virtual arrays were
                // already filled, so overwriting these locals does not touch them.
                virtualCurrencies = new List<string>(tmp.RealCurrencyPrices.Keys);
                virtualAmounts = new List<uint>(tmp.RealCurrencyPrices.Values);

                RealCurrency_Currencies.Values = new object[virtualCurrencies.Count];
                RealCurrency_Amounts.Values = new object[virtualAmounts.Count];
                for (int i = 0; i < virtualAmounts.Count; i++) {
                    RealCurrency_Currencies.Values[i] = virtualCurrencies[i];
                    RealCurrency_Amounts.Values[i] = System.Convert.ToInt32(virtualAmounts[i]);
                }
            } else {
                // Zero-length arrays replace any values left from an earlier run.
                RealCurrency_Currencies.Values = new object[0];
                RealCurrency_Amounts.Values = new object[0];
            }

            Finish();
        }
        #endregion
    }
}
