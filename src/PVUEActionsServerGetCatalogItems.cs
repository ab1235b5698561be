/*
 * Fetches one version of the title catalog through the PlayFab server API and exposes it as an FSM
 * array. Each PlayFab catalog item is wrapped in a newly created ScriptableObject of the project's
 * own CatalogItem type, because the array is declared to hold that type. Outputs and Finish happen
 * only in the asynchronous success callback. On failure it fills error, always logs and sends
 * errorEvent.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
	public class PVUEActionsServerGetCatalogItems : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		public FsmString catalogVersion;
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of items which can be purchased. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.CatalogItem))]
		public FsmArray catalog;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			GetCatalogItemsRequest pReq = new GetCatalogItemsRequest
			{
				CatalogVersion = catalogVersion.Value
			};
			
			PlayFabServerAPI.GetCatalogItems(pReq, result => 
			{
				WeltaLin.ServerModels.CatalogItem[] pCI_Array = new WeltaLin.ServerModels.CatalogItem[result.Catalog.Count];
				for(int i = 0; i < result.Catalog.Count; i++)
				{
					// A fresh instance is created for every item on every call and the previous
					// array in catalog.Values is replaced; an empty catalog gives a zero-length
					// array.
					pCI_Array[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.CatalogItem>();
					pCI_Array[i].catalogItem = result.Catalog[i];
				}
				catalog.Values = pCI_Array;
				
				if(log)
				{
					Debug.Log ("PVUELog - Getting Catalog Items was successful (Server)!");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Getting Catalog Items (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			}
			,
			null //customData
			,
			null //extraHeaders
			);
		}
	}
}
