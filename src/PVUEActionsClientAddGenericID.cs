/*
 * Attaches a generic service identifier to the signed-in player's PlayFab account through the
 * Client API when the PlayMaker state is entered. OnEnter reads the wrapper object held in
 * genericId and sends its inner genericServiceId value in an AddGenericIDRequest. The action ends
 * with Finish on success, or stores the error text and fires errorEvent on failure.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ClientModels;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds the specified generic service identifier to the player's PlayFab account. This is designed to allow for a PlayFab ID lookup of any arbitrary service identifier a title wants to add. This identifier should never be used as authentication credentials, as the intent is that it is easily accessible by other players.")]
	public class PVUEActionsClientAddGenericID : FsmStateAction
	{
		// Adding PlayFab Client API "AddGenericID" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("PlayFab username for the account.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.GenericServiceId))]
		public FsmObject genericId;
		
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
			
		public PVUEActionsClientAddGenericID()
		{
		}		
				
		public override void OnEnter()
		{   
			// The object variable must hold a WeltaLin GenericServiceId. If it is empty or of
			// another type, the as-cast gives null and reading gsi.genericServiceId throws before
			// the request is built.
			var gsi = genericId.Value as WeltaLin.ClientModels.GenericServiceId;
			//Autos!
			var request = new PlayFab.ClientModels.AddGenericIDRequest
			{
				GenericId = gsi.genericServiceId,
			};

			//Calling PlayFab API
			PlayFabClientAPI.AddGenericID(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Adding Generic Id was successful (Client)!"); }
					// Finish is only called here, so the action stays active until the
					// asynchronous call returns.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Adding Generic Id (Client)! The error is: '" + errorCall.Error +"'!");
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent); 
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
