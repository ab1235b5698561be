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
	/// Editor action that updates catalog items in the named catalog version through the Admin API.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the catalog configuration for virtual goods in the specified catalog version.")]
	public class PVUEActionsAdminUpdateCatalogItems : FsmStateAction
	{
		// Adding PlayFab Admin API "UpdateCatalogItems" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being updated?")]
		[RequiredField]
		public FsmString catalogVersion;
		
		[Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "", 0, 0, 65536)]
		public FsmArray catalog;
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
			
		public PVUEActionsAdminUpdateCatalogItems()
		{
		}
				
		/// <summary>
		/// catalog must hold CatalogItem wrapper objects. Each wrapper supplies its inner SDK
		/// catalogItem.
		/// </summary>
		public override void OnEnter()
		{
			// The wrapper array is read with as, so its element type must be exactly this
			// CatalogItem wrapper type.
			WeltaLin.AdminModels.CatalogItem[] jdaiCI = catalog.Values as WeltaLin.AdminModels.CatalogItem[];
			
			//make CatalogItem type array with length same as jdaiCI
			PlayFab.AdminModels.CatalogItem[] ci = new PlayFab.AdminModels.CatalogItem[jdaiCI.Length];
			
			//assign jdaiCI array value to ci array for setting up as CatalogItem type array
			for (int i = 0; i < ci.Length; i++)
			{
				ci[i] = new PlayFab.AdminModels.CatalogItem();
				ci[i] = jdaiCI[i].catalogItem;
			}
			
			// The list keeps the editor array order. A zero-length array sends an empty catalog
			// list.
			var request = new PlayFab.AdminModels.UpdateCatalogItemsRequest
			{
				CatalogVersion = catalogVersion.Value,
				Catalog = new System.Collections.Generic.List<PlayFab.AdminModels.CatalogItem>(ci)
			};

			//Calling PlayFab API
			PlayFabAdminAPI.UpdateCatalogItems(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Updating Catalog Items was successful!"); }
					// Completes only when the server accepts the update. On error the state raises
					// errorEvent instead.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Updating Catalog Items! The error is: '" + errorCall.Error +"'!");
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
