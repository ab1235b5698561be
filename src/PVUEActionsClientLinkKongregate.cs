/*
 * Links a Kongregate account to the signed-in PlayFab player using the ID and auth ticket read
 * from two string variables when the state is entered. The asynchronous reply either finishes the
 * action or stores the error code name in error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Kongregate identifier to the user's PlayFab account.")]
	public class PVUEActionsClientLinkKongregate : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Numeric user ID assigned by Kongregate.")]
		public FsmString kongregateID;

		[RequiredField]
		[Tooltip("Valid session auth ticket issued by Kongregate.")]
		public FsmString authTicket;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// Both values are passed as strings exactly as held; the numeric ID is not parsed or
			// checked here.
			var request = new LinkKongregateAccountRequest()
			{
				KongregateId = kongregateID.Value,
				AuthTicket = authTicket.Value
			};

			PlayFabClientAPI.LinkKongregate(request, (LinkKongregateAccountResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking Kongregate was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking Kongregate (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
