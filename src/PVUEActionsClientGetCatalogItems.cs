/*
 * Fetches one version of the title's PlayFab catalog when its PlayMaker state is entered, and
 * hands the items to the FSM as an array of ScriptableObject wrappers. OnEnter builds the request
 * from catalogVersion, starts the call and returns at once; the outcome arrives later in one of
 * two callbacks. On success the callback fills catalog and calls Finish. On failure it stores the
 * error code in error and fires errorEvent without calling Finish.
 */
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
    public class PVUEActionsClientGetCatalogItems : FsmStateAction
    {
		[ActionSection("Request Properties")]
		[Tooltip("Name of catalog being requested.")]
		public FsmString catalogVersion;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("User statistics for the requested user. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem), "", 0, 0, 65536)]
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
			GetCatalogItemsRequest request = new GetCatalogItemsRequest()
			{
				CatalogVersion = catalogVersion.Value
			};

			PlayFabClientAPI.GetCatalogItems(request,
				result =>
				{
					// Each PlayFab item goes into a freshly created wrapper instance because
					// catalog is typed to the wrapper class, and index x keeps the service's
					// order; an empty catalog yields a zero-length array.
					WeltaLin.ClientModels.CatalogItem[] catalogItemResults = new WeltaLin.ClientModels.CatalogItem[result.Catalog.Count];
					for (int x = 0; x < result.Catalog.Count; x++)
					{
						catalogItemResults[x] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CatalogItem>();
						catalogItemResults[x].catalogItem = result.Catalog[x];
					}
					catalog.Values = catalogItemResults;
					if (log)
					{
						Debug.Log("PVUELog - Getting Catalog Items was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Getting Catalog Items (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
    }
}
