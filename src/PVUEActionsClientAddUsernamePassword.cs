/*
 * Adds username and password sign-in to the current player's PlayFab account through the Client
 * API when the PlayMaker state is entered. OnEnter copies the three input variables into an
 * AddUsernamePasswordRequest and sends it. On success the username returned by the service is
 * written to theUserName and the action finishes; on failure the error text goes to error and
 * errorEvent fires.
 */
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
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
	public class PVUEActionsClientAddUsernamePassword : FsmStateAction
	{
		// Adding PlayFab Client API "AddUsernamePassword" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("PlayFab username for the account.")]
		public FsmString UserName;
		
		/// <summary>
		/// UserName and Email carry no RequiredField attribute, so either may be left empty; only
		/// Password is enforced in the editor.
		/// </summary>
		[Tooltip("User email address attached to their account.")]
		public FsmString Email;
		
		[Tooltip("Password for the PlayFab account (6-30 characters).")]
		[RequiredField]
		public FsmString Password;
		#endregion
		
		#region response
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique user name. (Read Only)")]
		public FsmString theUserName;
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
			
		public PVUEActionsClientAddUsernamePassword()
		{
		}		
		
		public override void OnEnter()
		{   //autos
			var request = new PlayFab.ClientModels.AddUsernamePasswordRequest
			{
				Username = UserName.Value,
				Email = Email.Value,
				Password = Password.Value
			};

			//Calling PlayFab API
			PlayFabClientAPI.AddUsernamePassword(
				request,
				result => 
				{   //ADDING INFO String TO P-VUE VARS
					// Takes the name from the response rather than the input, so theUserName holds
					// what the service recorded.
					theUserName.Value = result.Username.ToString();
					if(log) { UnityEngine.Debug.Log("PVUELog - The Username " + result.Username + " registration is successful!"); }
					Finish();
				},

				errorCall => 
				{
					// Written to the console regardless of log.
					UnityEngine.Debug.Log("PVUELog - There was an error registering player to PlayFab account! The error is: '" + errorCall.Error +"'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);                    
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
