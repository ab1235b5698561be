/*
 * Picks one catalog item from a PlayMaker array by index and splits its bundle into four output
 * arrays. These are the bundled item IDs, the random result table IDs, and the virtual currency
 * codes and amounts as two parallel arrays. Each element is a WeltaLin.AdminModels.CatalogItem
 * whose catalogItem field carries the PlayFab model. No request is sent, and the action finishes
 * in the frame it is entered.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Bundle propertiesusing given index.")]
    public class PVUEActionsAdminGetBundlesFromCatalogItemsIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(CatalogItem))]
        public FsmArray catalogs;
        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray bundleItems;
        [Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray bundleResultsTable;
        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray BundleVirtualCurrency_Keys;
        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray BundleVirtualCurrency_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            // index is zero-based, so an index of 0 reads the first catalog item in the array.
            CatalogItem catalogItemsResult = catalogs.Values[index.Value] as CatalogItem;

            PlayFab.AdminModels.CatalogItem result = catalogItemsResult.catalogItem;

            // For an item that is not a bundle, all four output arrays keep whatever they held
            // before, possibly values from an earlier run.
            if(result.Bundle != null)
            {
                // Missing lists inside a bundle become empty lists. A bundle that grants only
                // currency therefore still yields empty, not null, item and table arrays.
                List<string> BundledItems = result.Bundle.BundledItems ?? new List<string>();
                List<string> BundledResultTables = result.Bundle.BundledResultTables ?? new List<string>();
                // Keys and values are copied from the same dictionary, and a Dictionary enumerates
                // both in matching order. Index i of the keys array therefore pairs with index i
                // of the values array.
                List<string> BundledVirtualCurrencies_Keys = result.Bundle.BundledVirtualCurrencies != null ? new List<string>(result.Bundle.BundledVirtualCurrencies.Keys) : new List<string>();
                List<uint> BundledVirtualCurrencies_Values = result.Bundle.BundledVirtualCurrencies != null ? new List<uint>(result.Bundle.BundledVirtualCurrencies.Values) : new List<uint>();

                bundleItems.Values = BundledItems.ToArray();
                bundleResultsTable.Values = BundledResultTables.ToArray();
                BundleVirtualCurrency_Keys.Values = BundledVirtualCurrencies_Keys.ToArray();
                // The values array is sized first and filled element by element, because each
                // amount needs a type conversion.
                BundleVirtualCurrency_Values.Values = new object[BundledVirtualCurrencies_Values.Count];

                for(int i = 0; i < BundledVirtualCurrencies_Values.Count; i++)
                {
                    // The amounts are uint, but PlayMaker int arrays hold int, so each one is
                    // converted: 500 becomes 500, while Convert.ToInt32 throws OverflowException
                    // for any amount above 2147483647 rather than wrapping.
                    BundleVirtualCurrency_Values.Values[i] = Convert.ToInt32(BundledVirtualCurrencies_Values[i]);
                }
            }

            Finish();
        }
    }
}
