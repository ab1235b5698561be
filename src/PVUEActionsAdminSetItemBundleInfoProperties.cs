/*
 * Builds a new PlayFab CatalogItemBundleInfo from item ids, random result table ids and parallel
 * virtual currency key and value arrays. It wraps the result in a fresh WeltaLin
 * CatalogItemBundleInfo ScriptableObject and stores that in bundle. Each list is set only when its
 * array has entries. The catalog item action in this set can then take that wrapper's inner object
 * as the item's Bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;


namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Item Bundle Info properties.")]
	public class PVUEActionsAdminSetItemBundleInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray bundleItems;

		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray bundleResultsTable;

		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray BundleVirtualCurrency_Keys;

		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int,"", 0, 0, 65536)]
		public FsmArray BundleVirtualCurrency_Values;


		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Stores the Item Bundle Info Values.")]
		[ObjectType(typeof(WeltaLin.AdminModels.CatalogItemBundleInfo))]
		public FsmObject bundle;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		public override void OnEnter()
		{
			PlayFab.AdminModels.CatalogItemBundleInfo tmp_catalogItemBundleInfoClass = new PlayFab.AdminModels.CatalogItemBundleInfo();
			// Elements are cast to string one by one, so each one must be a string or null; an
			// empty array leaves BundledItems unset.
			if (bundleItems.Values.Length > 0) {
				List<string> items = new List<string>();
				for (int i = 0; i < bundleItems.Values.Length; i++) {
					items.Add((string)bundleItems.Values[i]);
				}
				tmp_catalogItemBundleInfoClass.BundledItems = items;
			}
			if (bundleResultsTable.Values.Length > 0) {
				List<string> resultsTable = new List<string>();
				for (int i = 0; i < bundleResultsTable.Values.Length; i++) {
					resultsTable.Add((string)bundleResultsTable.Values[i]);
				}
				tmp_catalogItemBundleInfoClass.BundledResultTables = resultsTable;
			}
			// The loop runs over the values and reads the key at the same position, so the keys
			// array must be at least as long as the values, and extra keys are dropped. Example:
			// keys [GC, CC, XX] with values [10, 3] give {GC: 10, CC: 3}.
			if (BundleVirtualCurrency_Keys.Values.Length > 0 && BundleVirtualCurrency_Values.Values.Length > 0) {
				List<string> keys = new List<string>();
				List<int> values = new List<int>();
				for (int i = 0; i < BundleVirtualCurrency_Values.Values.Length; i++) {
					keys.Add((string)BundleVirtualCurrency_Keys.Values[i]);
					values.Add((int)BundleVirtualCurrency_Values.Values[i]);
				}
				Dictionary<string, uint> currency = new Dictionary<string, uint>();
				for(int i = 0; i < keys.Count; i++)
				{
					// A negative value makes Convert.ToUInt32 throw OverflowException, and a
					// repeated key makes Dictionary.Add throw ArgumentException.
					currency.Add(keys[i],(uint)Convert.ToUInt32(values[i]));
				}
				tmp_catalogItemBundleInfoClass.BundledVirtualCurrencies = currency;
			}
			// A new wrapper is created on every run, so bundle gets a new object and the previous
			// one is left unchanged.
			WeltaLin.AdminModels.CatalogItemBundleInfo tmp_catalogItemBundleInfo = ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItemBundleInfo>();
			tmp_catalogItemBundleInfo.catalogItemBundleInfo = tmp_catalogItemBundleInfoClass;
			bundle.Value = tmp_catalogItemBundleInfo;
			Finish();
		}
	}
}
