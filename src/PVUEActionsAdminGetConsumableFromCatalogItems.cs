/*
 * Reads the catalog item at a given index of an FsmArray of catalog wrappers and reports whether
 * its PlayFab item is consumable or durable. For a consumable it also copies the usage count,
 * period and period group, and OnEnter then calls Finish.
 */
using HutongGames.PlayMaker;
using PlayFab.ExtensionMyMessageBox;
using System;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsAdminGetConsumableFromCatalogItems : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[Tooltip ("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
		public FsmArray catalog;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip ("Unique identifier for this item. (Read Only)")]
		public FsmString isConsumableOrDurable;

		[Tooltip ("Class to which the item belongs. (Read Only)")]
		public FsmInt usageCount;
		
		[Tooltip ("Catalog version for this item. (Read Only)")]
		public FsmFloat usagePeriod;

		[Tooltip ("Catalog version for this item. (Read Only)")]
		public FsmString usagePeriodGroup;

		[ActionSection("Miscellaneous Properties")]
		
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;

		public PVUEActionsAdminGetConsumableFromCatalogItems()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a catalog wrapper
			// leaves cat null, so the next line throws.
			WeltaLin.AdminModels.CatalogItem cat = catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem;
			PlayFab.AdminModels.CatalogItem item = cat.catalogItem;

			//Check if the item is consumable
			if (item.Consumable != null) 
			{	
				isConsumableOrDurable.Value = "Consumable";
				
				// Usage values that are null are not written, so those outputs keep whatever the
				// FSM variables held before.
				if(item.Consumable.UsageCount != null)
				{
					usageCount.Value = Convert.ToInt32(item.Consumable.UsageCount.Value);
				}
				
				if(item.Consumable.UsagePeriod != null)
				{
					// The period is widened to double and then cast to float for the FsmFloat
					// output.
					usagePeriod.Value = (float)Convert.ToDouble(item.Consumable.UsagePeriod.Value);
				}
				
				usagePeriodGroup.Value = item.Consumable.UsagePeriodGroup;
			}
			else
			{
				// In the durable case none of the three usage outputs is written, so they keep
				// their earlier values.
				isConsumableOrDurable.Value = "Durable";
			}
			
			Finish ();
		}
		
		
	}
}
