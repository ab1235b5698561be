/*
 * Asks PlayFab to remove the contact email from the signed-in player's profile with a request that
 * carries no fields. Success finishes the action; failure stores the error code name in error and
 * fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Removes a contact email from the player's profile.")]
	public class PVUEActionsClientRemoveContactEmail : FsmStateAction
	{
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The request is sent empty, so PlayFab acts on whichever player the client is signed
			// in as.
			var request = new RemoveContactEmailRequest()
			{
				
			};

			PlayFabClientAPI.RemoveContactEmail(request, (RemoveContactEmailResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Removing Contact Email is successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Removing Contact Email (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
