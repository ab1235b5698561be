using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ClientModels;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Editor action that modifies items in an existing store through the Admin API, unlike
	/// SetStoreItems, which replaces the store.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates an existing virtual item store with new or modified items.")]
	public class PVUEActionsAdminUpdateStoreItems : FsmStateAction
	{
		// Adding PlayFab Admin API "UpdateStoreItems" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("Unqiue identifier for the store which is to be updated.")]
		[RequiredField]
		public FsmString storeID;
		
		[Tooltip("Catalog version of the store to update. Use default catalog version if null.")]
		public FsmString CatalogVersion;
		
		[Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem), "", 0, 0, 65536)]
		public FsmArray store;
		#endregion
		
		#region miscellaneous
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
			
		public PVUEActionsAdminUpdateStoreItems()
		{
		}
				
		/// <summary>
		/// store must hold StoreItem wrapper objects. Each one supplies its inner SDK storeItem.
		/// </summary>
		public override void OnEnter()
		{
			WeltaLin.AdminModels.StoreItem[] jdaiStoreItem = store.Values as WeltaLin.AdminModels.StoreItem[];
			//make StoreItem type array with length same as jdaiStoreItem
			PlayFab.AdminModels.StoreItem[] storeItem = new PlayFab.AdminModels.StoreItem[jdaiStoreItem.Length];
			
			//assign jdaiStoreItem array value to storeItem array for setting up as StoreItem type array
			for (int i = 0; i < storeItem.Length; i++)
			{
				storeItem[i] = new PlayFab.AdminModels.StoreItem();
				storeItem[i] = jdaiStoreItem[i].storeItem;
			}
			
			// A null CatalogVersion is passed through and means the default catalog version.
			var request = new PlayFab.AdminModels.UpdateStoreItemsRequest
			{
				StoreId = storeID.Value,
				CatalogVersion = CatalogVersion.Value, //optional
				Store = new System.Collections.Generic.List<PlayFab.AdminModels.StoreItem>(storeItem)
			};

			//Calling PlayFab API
			PlayFabAdminAPI.UpdateStoreItems(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Updating Store Items was successful!"); }
					// Finish only after success, so the state stays active while the request is in
					// flight.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Updating Store Items! The error is: '" + errorCall.Error +"'!");
					// The error text is set before the event so error handling sees it.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
