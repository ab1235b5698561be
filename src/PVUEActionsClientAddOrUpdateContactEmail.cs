/*
 * Adds or replaces the contact email on the signed-in player's profile through the PlayFab Client
 * API when the PlayMaker state is entered. OnEnter sends emailAddress in an
 * AddOrUpdateContactEmailRequest. The success callback logs when log is set and calls Finish, and
 * the failure callback stores the error text and fires errorEvent.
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
	[Tooltip("Adds or updates a contact email to the player's profile.")]
	public class PVUEActionsClientAddOrUpdateContactEmail : FsmStateAction
	{
		// Adding PlayFab Client API "AddOrUpdateContactEmail" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("The new contact email to associate with the player.")]
		[RequiredField]
		public FsmString emailAddress;
		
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
			
		public PVUEActionsClientAddOrUpdateContactEmail()
		{
		}		
				
		/// <summary>
		/// The address is passed through unchecked; any validation is left to the service, whose
		/// rejection arrives through the failure callback.
		/// </summary>
		public override void OnEnter()
		{   
			//autos!
			var request = new PlayFab.ClientModels.AddOrUpdateContactEmailRequest
			{
				EmailAddress = emailAddress.Value,
			};

			//Calling PlayFab API
			PlayFabClientAPI.AddOrUpdateContactEmail(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Adding Or Updating Contact Email is successful (Client)!"); }
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Adding Or Updating Contact Email (Client)! The error is: '" + errorCall.Error +"'!");
					// error is set before errorEvent fires so the next state can read the failure
					// reason.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent); 
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
