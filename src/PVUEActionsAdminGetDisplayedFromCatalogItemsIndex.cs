/*
 * Reads the catalog item at a given index of an FsmArray of catalog wrappers and copies its
 * PlayFab item's display name and description into two string outputs, then calls Finish.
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
    [Tooltip("Retrieves the Item Catalog Displayed To Players properties using given index.")]
	public class PVUEActionsAdminGetDisplayedFromCatalogItemsIndex : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[Tooltip ("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
		public FsmArray catalog;
		
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip ("Unique identifier for this item. (Read Only)")]
		public FsmString displayName;

		[Tooltip ("Class to which the item belongs. (Read Only)")]
		public FsmString description;

		public PVUEActionsAdminGetDisplayedFromCatalogItemsIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a catalog wrapper
			// leaves cat null, so the next line throws.
			WeltaLin.AdminModels.CatalogItem cat = catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem;
			PlayFab.AdminModels.CatalogItem item = cat.catalogItem;

			// A null name or description is passed through as a null string; no fallback text is
			// substituted.
			displayName.Value = item.DisplayName;
			description.Value = item.Description;
			
			Finish ();
		}
	}
}
