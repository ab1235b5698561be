/*
 * Writes one key-value pair into the title's custom settings through the PlayFab Admin API when
 * the PlayMaker state is entered. OnEnter copies the key and value variables into a request and
 * sends it. The success callback ends the action with Finish, while the failure callback stores
 * the error text and fires errorEvent.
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
	[Tooltip("Creates and updates the key-value store of custom title settings.")]
	public class PVUEActionsAdminSetTitleData : FsmStateAction
	{
		// Adding PlayFab Admin API "SetTitleData" Direct call for Playmaker.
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
			
		public PVUEActionsAdminSetTitleData()
		{
		}
				
		/// <summary>
		/// The call is asynchronous, so the action stays active after OnEnter returns until one of
		/// the two callbacks runs.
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
			PlayFabAdminAPI.SetTitleData(
				request,
				result => 
				{
					// Only this success message depends on log; the failure message below is
					// written regardless.
					if(log) { UnityEngine.Debug.Log("PVUELog - Setting Title Data was successful!"); }
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Setting Title Data! The error is: '" + errorCall.Error +"'!");
					// error receives the name of the PlayFab error code, not the longer error
					// message text.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
