/*
 * Looks up the catalog item at a given index and, when its PlayFab item has a container block,
 * copies the key item id, the item and result-table id lists and the virtual currency contents
 * into FSM outputs. The currency dictionary is split into two parallel arrays, one of currency
 * keys and one of int amounts, matched by position. An item without a container only produces an
 * optional log line and leaves every output as it was. In both cases OnEnter ends with Finish.
 */
using HutongGames.PlayMaker;
using PlayFab.ExtensionMyMessageBox;
using System;
using WeltaLin.AdminModels;
using PlayFab;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Container properties using given index.")]
	public class PVUEActionsAdminGetContainersFromCatalogItemsIndex : FsmStateAction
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

		[Tooltip ("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances). (Read Only)")]
		public FsmString keyItemId;
		
		[Tooltip ("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray itemContents;

		[Tooltip ("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory). (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray resultTableContents;

		[Tooltip ("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrencyContents_Keys;
		
		[Tooltip ("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray VirtualCurrencyContents_Values;

		[ActionSection("Miscellaneous Properties")]
		
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;

		public PVUEActionsAdminGetContainersFromCatalogItemsIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a catalog wrapper
			// leaves cat null, so the next line throws.
			WeltaLin.AdminModels.CatalogItem cat = catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem;
			PlayFab.AdminModels.CatalogItem item = cat.catalogItem;

			//Check if the item is a container
			if (item.Container != null) 
			{	
				// A null KeyItemId is passed through, leaving the string output null.
				keyItemId.Value = item.Container.KeyItemId;
				
				List<string> getItemContents = item.Container.ItemContents;
				List<string> getResultTableContents = item.Container.ResultTableContents;
				
				if(item.Container.VirtualCurrencyContents != null)
				{
					// Dictionary Keys and Values enumerate in the same order, so position x in the
					// key array pairs with position x in the value array; for example, {A: 50, B:
					// 5} yields [A, B] and [50, 5].
					List<string> getContentKeys = new List<string>(item.Container.VirtualCurrencyContents.Keys);
					List<uint> getContentValues = new List<uint>(item.Container.VirtualCurrencyContents.Values);

					VirtualCurrencyContents_Keys.Values = getContentKeys.ToArray();
					
					// The value array is filled one element at a time because each uint amount is
					// boxed as an int for the Int-typed FsmArray. Convert.ToInt32 throws
					// OverflowException for an amount above int.MaxValue.
					VirtualCurrencyContents_Values.Values = new object[getContentValues.Count];
					for(int x = 0; x < getContentValues.Count; x++)
					{
						VirtualCurrencyContents_Values.Values[x]= Convert.ToInt32(getContentValues[x]);
					}
				}
				else
				{
					// When there are no currency contents, both currency arrays are emptied.
					VirtualCurrencyContents_Keys.Values = new object[0];
					VirtualCurrencyContents_Values.Values = new object[0];
					if(log)
					{
						Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog's Container does not have Virtual Currency Contents!");
					}
				}
				
				// A null ItemContents or ResultTableContents list yields an empty array.
				itemContents.Values = getItemContents != null ? getItemContents.ToArray() : new string[0];
				resultTableContents.Values = getResultTableContents != null ? getResultTableContents.ToArray() : new string[0];
				
			}
			else
			{
				// For a non-container item the log line is the only effect; none of the five
				// outputs is cleared.
				if(log)
				{
					Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog is not a container!");
				}
			}
			
			Finish ();
		}
		
		
	}
}
