/*
 * Writes one key-value pair into the title's internal settings, which clients cannot read, through
 * the PlayFab Admin API when the PlayMaker state is entered. OnEnter builds a SetTitleDataRequest
 * from the key and value variables and sends it. Success ends the action with Finish, and failure
 * stores the error text and fires errorEvent.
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
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the key-value store of custom title settings which cannot be read by the client.")]
	public class PVUEActionsAdminSetTitleInternalData : FsmStateAction
	{
		// Adding PlayFab Admin API "SetTitleInternalData" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
		[RequiredField]
		public FsmString key;
		
		[Tooltip("New value to set. Set to null to remove a value.")]
		public FsmString value;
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
			
		public PVUEActionsAdminSetTitleInternalData()
		{
		}
				
		/// <summary>
		/// The internal-data call takes the same request type as the public title-data call; only
		/// the API method differs.
		/// </summary>
		public override void OnEnter()
		{	
			//autos
			var request = new PlayFab.AdminModels.SetTitleDataRequest
			{
				Key = key.Value,
				Value = value.Value,
			};

			//Calling PlayFab API
			PlayFabAdminAPI.SetTitleInternalData(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Setting Title Internal Data was successful!"); }
					// Finish runs only on success, so on failure the state is left through
					// errorEvent instead.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Setting Title Internal Data! The error is: '" + errorCall.Error +"'!");
					// Stored before the event fires so states reached through errorEvent can read
					// it.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
