/*
 * Builds a new PlayFab CatalogItem from the values set on the action, wraps it in a fresh WeltaLin
 * CatalogItem ScriptableObject and stores that in catalogItem. Plain fields are copied first. The
 * two price dictionaries are built from parallel code and amount arrays. Tags, consumable,
 * container and bundle are set only when supplied; for the nested objects, the inner PlayFab
 * object is taken out of its wrapper, such as the one the item bundle action in this set produces.
 * No request is sent.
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
	[Tooltip("Sets the Catalog Item properties.")]
	public class PVUEActionsAdminSetCatalogItemProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for this item.")]
		public FsmString itemID;
		
		[Tooltip("Class to which the item belongs.")]
		public FsmString itemClass;

		[Tooltip("Catalog version for this item.")]
		public FsmString catalogVersion;

		[Tooltip("Unique identifier for this item.")]
		public FsmString displayName;
		
		[Tooltip("Class to which the item belongs.")]
		public FsmString description;
		
		/// <summary>
		/// Parallel with VirtualCurrency_Amounts: the code at position i here is paired with the
		/// amount at position i there.
		/// </summary>
		[Tooltip("The virtual currencies being used.")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Currencies;
		
		[Tooltip("The virtual currency values.")]
		[ArrayEditor(VariableType.Int,"", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Amounts;
		
		/// <summary>
		/// Parallel with RealCurrency_Amounts in the same way as the virtual currency pair.
		/// </summary>
		[Tooltip("The real currencies being used.")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray RealCurrency_Currencies;
		
		[Tooltip("The real currency values.")]
		[ArrayEditor(VariableType.Int,"", 0, 0, 65536)]
		public FsmArray RealCurrency_Amounts;

		[Tooltip("List of item tags.")]
		[ArrayEditor(VariableType.String,"", 0, 0, 65536)]
		public FsmArray tags;
		
		[Tooltip("Game specific custom data.")]
		public FsmString customData;

		[UIHint(UIHint.Variable)]
		[Tooltip("Defines the consumable properties (number of uses, timeout) for the item.")]
		[ObjectType(typeof(WeltaLin.AdminModels.CatalogItemConsumableInfo))]
		public FsmObject consumable;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Defines the container properties for the item - what items it contains, including random drop tables and virtual currencies, and what item (if any) is required to open it via the UnlockContainerItem API.")]
		[ObjectType(typeof(WeltaLin.AdminModels.CatalogItemContainerInfo))]
		public FsmObject container;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Defines the bundle properties for the item - bundles are items which contain other items, including random drop tables and virtual currencies.")]
		[ObjectType(typeof(WeltaLin.AdminModels.CatalogItemBundleInfo))]
		public FsmObject bundle;

		[Tooltip("If true, then an item instance of this type can be used to grant a character to a user.")]
		public FsmBool canBecomeCharacter;

		[Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded.")]
		public FsmBool isStackable;
		
		[Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs.")]
		public FsmBool isTradable;

		[Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL.")]
		public FsmString itemUrl;


		[ActionSection("Request Properties")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The Catalog Item Array to Add to.")]
		[ObjectType(typeof(WeltaLin.AdminModels.CatalogItem))]
		public FsmObject catalogItem;
		

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// A new PlayFab item is built on every entry, so values from an earlier run never
			// carry over.
			PlayFab.AdminModels.CatalogItem createCatalogItem = new PlayFab.AdminModels.CatalogItem();
			createCatalogItem.ItemId = itemID.Value;
			createCatalogItem.ItemClass = itemClass.Value;
			createCatalogItem.CatalogVersion = catalogVersion.Value;
			createCatalogItem.DisplayName = displayName.Value;
			createCatalogItem.Description = description.Value;
			createCatalogItem.CustomData = customData.Value;
			// Prices are built only when both arrays have entries. The loop runs over the amounts,
			// so the code array must be at least as long, and extra codes are ignored. Example:
			// codes [GC, CC] with amounts [100, 5] give {GC: 100, CC: 5}.
			if (VirtualCurrency_Currencies.Values.Length > 0 && VirtualCurrency_Amounts.Values.Length > 0) {
				List<string> keys = new List<string>();
				List<int> values = new List<int>();
				for (int i = 0; i < VirtualCurrency_Amounts.Values.Length; i++) {
					keys.Add((string)VirtualCurrency_Currencies.Values[i]);
					values.Add((int)VirtualCurrency_Amounts.Values[i]);
				}
				Dictionary<string, uint> currencyForCatalogItem = new Dictionary<string, uint>();
				for(int i = 0; i < keys.Count; i++)
				{
					// Convert.ToUInt32 throws OverflowException for a negative amount, and
					// Dictionary.Add throws ArgumentException when a code repeats, so amounts must
					// be zero or more and codes must be unique.
					currencyForCatalogItem.Add(keys[i],(uint)Convert.ToUInt32(values[i]));
				}
				createCatalogItem.VirtualCurrencyPrices = currencyForCatalogItem;
			}
			// Here the pairing loop is driven by the codes instead, so the amounts array must be
			// at least as long as the codes, and extra amounts are ignored. Negative amounts and
			// repeated codes throw as above.
			if (RealCurrency_Currencies.Values.Length > 0 && RealCurrency_Amounts.Values.Length > 0) {
				List<string> keys = new List<string>(RealCurrency_Currencies.Values as string[]);
				List<int> values = new List<int>();
				for (int i = 0; i < RealCurrency_Amounts.Values.Length; i++) {
					values.Add((int)RealCurrency_Amounts.Values[i]);
				}
				Dictionary<string, uint> currencyForCatalogItem = new Dictionary<string, uint>();
				for(int i = 0; i < RealCurrency_Currencies.Values.Length; i++)
				{
					currencyForCatalogItem.Add(keys[i],Convert.ToUInt32(values[i]));
				}
				createCatalogItem.RealCurrencyPrices = currencyForCatalogItem;
			}
			// Tags are set only when the array has entries; otherwise Tags is not set on the new
			// item.
			if (tags.Values.Length > 0) {
				createCatalogItem.Tags = new List<string>(tags.Values as string[]);
			}
			// Each nested object is attached only when its variable holds a value. A value of the
			// wrong type becomes null through as, and the next line throws. The inner object is
			// attached by reference, so later changes to it show in this item.
			if (consumable.Value != null) {
				WeltaLin.AdminModels.CatalogItemConsumableInfo tmp_CatalogItemConsumableInfoClass = consumable.Value as WeltaLin.AdminModels.CatalogItemConsumableInfo;
				createCatalogItem.Consumable = tmp_CatalogItemConsumableInfoClass.catalogItemConsumableInfo;
			}
			if (container.Value != null) {
				WeltaLin.AdminModels.CatalogItemContainerInfo tmp_CatalogItemContainerInfoClass = container.Value as WeltaLin.AdminModels.CatalogItemContainerInfo;
				createCatalogItem.Container = tmp_CatalogItemContainerInfoClass.catalogItemContainerInfo;
			}
			if (bundle.Value != null) {
				WeltaLin.AdminModels.CatalogItemBundleInfo tmp_CatalogItemBundleInfoClass = bundle.Value as WeltaLin.AdminModels.CatalogItemBundleInfo;
				createCatalogItem.Bundle = tmp_CatalogItemBundleInfoClass.catalogItemBundleInfo;
			}
			// The three flags are always written, so a flag left unset gives false on the item.
			createCatalogItem.CanBecomeCharacter = canBecomeCharacter.Value;
			createCatalogItem.IsStackable = isStackable.Value;
			createCatalogItem.IsTradable = isTradable.Value;
			createCatalogItem.ItemImageUrl = itemUrl.Value;
			// A new wrapper is created on every run instead of reusing the one already in
			// catalogItem, so any other variable that held the old wrapper still sees the old
			// item.
			WeltaLin.AdminModels.CatalogItem storeCatalogItem = ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItem>();
			storeCatalogItem.catalogItem = createCatalogItem;
			catalogItem.Value = storeCatalogItem;
			Finish();
		}
	}
}
