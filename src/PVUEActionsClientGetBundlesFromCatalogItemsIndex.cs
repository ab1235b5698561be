/*
 * Reads bundle contents out of one catalog entry that an earlier step stored in the catalog array.
 * It splits them into four output arrays: item IDs, random result table IDs, and currency codes
 * and amounts as two index-aligned arrays. Everything runs synchronously inside OnEnter, which
 * then finishes straight away. When the chosen entry has no bundle, the outputs are left
 * untouched, so they keep whatever they held before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Bundle properties using given index.")]
	public class PVUEActionsClientGetBundlesFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip ("Which catalog is being requested?")]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof (WeltaLin.ClientModels.CatalogItem))]
		public FsmArray catalog;

		[Tooltip ("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection ("Response Properties")]

		[ArrayEditor(VariableType.String)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		public FsmArray bundleItems;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		public FsmArray bundleResultsTable;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key (String) of Key-Value Pair in Dictionary. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value (Int) of Key-Value Pair in Dictionary. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Values;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// index is a zero-based position in catalog, so a value of 2 picks the third entry; it has
		/// to be within the array's bounds. The element is read through an as-cast to the wrapper
		/// type, which yields null for any other type.
		/// </summary>
		public override void OnEnter()
		{
			// Get the values from the Catalog
			var catalogItems = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
			var catalogItem = catalogItems.catalogItem;

			// If the catalog item has a bundle, get the values otherwise it will throw an error
			if(catalogItem.Bundle != null)
			{
				// A missing list is replaced by an empty one, so the matching output array is
				// cleared to length zero instead of keeping older contents.
				List<string> items = catalogItem.Bundle.BundledItems ?? new List<string>();
				List<string> table = catalogItem.Bundle.BundledResultTables ?? new List<string>();
				// Keys and Values of the same dictionary enumerate in matching order, so
				// currencyKeys[i] pairs with currencyValues[i]; a bundle granting 100 of currency
				// AA gives keys [AA] and values [100].
				List<string> currencyKeys = catalogItem.Bundle.BundledVirtualCurrencies != null ? new List<string>(catalogItem.Bundle.BundledVirtualCurrencies.Keys) : new List<string>();
				List<uint> currencyValues = catalogItem.Bundle.BundledVirtualCurrencies != null ? new List<uint>(catalogItem.Bundle.BundledVirtualCurrencies.Values) : new List<uint>();

				// Set the different variables
				bundleItems.Values = items.ToArray();
				bundleResultsTable.Values = table.ToArray();
				BundleVirtualCurrency_Keys.Values = currencyKeys.ToArray();

				// The Int array holds boxed ints, so each uint amount is converted one by one;
				// Convert.ToInt32 throws OverflowException for an amount above int.MaxValue
				// (2147483647).
				BundleVirtualCurrency_Values.Values = new object[currencyValues.Count];

				for(int i = 0; i < currencyValues.Count; i++)
				{
					// Convert from uint to int
					BundleVirtualCurrency_Values.Values[i] = Convert.ToInt32(currencyValues[i]);
				}
			}

			// Finish runs whether or not the entry had a bundle, and no event is fired in either
			// case.
			Finish();

		}	// END OF: OnEnter()
	}
}
