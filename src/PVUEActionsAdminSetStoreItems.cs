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
	/// Editor action that replaces the whole contents of one store through the Admin API. It
	/// finishes only on success; on failure it fills error and fires errorEvent instead.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Sets all the items in one virtual store.")]
	public class PVUEActionsAdminSetStoreItems : FsmStateAction
	{
		// Adding PlayFab Admin API "SetStoreItems" Direct call for Playmaker.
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
		[UIHint(UIHint.Variable)]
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
			
		public PVUEActionsAdminSetStoreItems()
		{
		}
				
		public override void OnEnter()
		{
			// The array must hold StoreItem wrapper objects, because the cast uses as and the
			// length is read straight after.
			WeltaLin.AdminModels.StoreItem[] jdaiStoreItem = store.Values as WeltaLin.AdminModels.StoreItem[];
			//make StoreItem type array with length same as jdaiStoreItem
			PlayFab.AdminModels.StoreItem[] storeItem = new PlayFab.AdminModels.StoreItem[jdaiStoreItem.Length];
			
			//assign jdaiStoreItem array value to storeItem array for setting up as StoreItem type array
			for (int i = 0; i < storeItem.Length; i++)
			{
				storeItem[i] = new PlayFab.AdminModels.StoreItem();
				storeItem[i] = jdaiStoreItem[i].storeItem;
			}
			
			// The list copies the converted array in order, so item order in the editor array is
			// the order sent.
			var request = new PlayFab.AdminModels.UpdateStoreItemsRequest
			{
				StoreId = storeID.Value,
				CatalogVersion = CatalogVersion.Value, //optional
				Store = new System.Collections.Generic.List<PlayFab.AdminModels.StoreItem>(storeItem)
			};

			//Calling PlayFab API
			PlayFabAdminAPI.SetStoreItems(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Setting Store Items was successful!"); }
					// Finish runs only in the success callback, so the state waits on the network
					// reply rather than ending in OnEnter.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Setting Store Items! The error is: '" + errorCall.Error +"'!");
					// The error code is stored before the event fires, so states that react to
					// errorEvent can already read it.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
