/*
 * Removes a generic service identifier from the signed-in PlayFab player, taking it from an object
 * variable that holds a WeltaLin GenericServiceId. OnEnter casts the variable, copies its
 * genericServiceId into the request and sends it. The reply either finishes the action or stores
 * the error code name and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Removes the specified generic service identifier from the player's PlayFab account.")]
	public class PVUEActionsClientRemoveGenericID : FsmStateAction
	{
		/// <summary>
		/// ObjectType limits the editor to variables of GenericServiceId, which OnEnter relies on
		/// when it casts the value.
		/// </summary>
		[ActionSection("Request Properties")]

		[Tooltip("PlayFab username for the account.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.GenericServiceId))]
		public FsmObject genericId;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The variable must hold a GenericServiceId; the as-cast gives null for any other
			// type.
			WeltaLin.ClientModels.GenericServiceId genericIdGET = genericId.Value as WeltaLin.ClientModels.GenericServiceId;


			var request = new RemoveGenericIDRequest()
			{
				GenericId = genericIdGET.genericServiceId
			};

			PlayFabClientAPI.RemoveGenericID(request, (RemoveGenericIDResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Removing Generic Id was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Removing Generic Id (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
