/*
 * Fetches a player's profile from PlayFab and puts it into an FSM object variable. OnEnter sends
 * playfabID with optional view constraints, taken out of their wrapper object. It then returns
 * while the call is pending, so the state stays active. The success callback wraps the returned
 * profile in a new ScriptableObject for playerProfileModel and finishes the action. The error
 * callback logs the error, stores the error code's name and sends errorEvent without finishing.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine;

using WeltaLin.ClientModels;
using Random = UnityEngine.Random;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the player's profile.")]
	public class PVUEActionsClientGetPlayerProfile : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[UIHint(UIHint.Variable)]
		[Tooltip("If non-null, this determines which properties of the resulting player profiles to return. For API calls from the client, only the allowed client profile properties for the title may be requested. These allowed properties are configured in the Game Manager 'Client Profile Options' tab in the 'Settings' section.")]
		[ObjectType(typeof(WeltaLin.ClientModels.PlayerProfileViewConstraints))]
		public FsmObject profileContraints;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("The profile of the player. This profile is not guaranteed to be up-to-date. For a new player, this profile will not exist. (Read Only)")]
		[ObjectType(typeof(WeltaLin.ClientModels.PlayerProfileModel))]
		public FsmObject playerProfileModel;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		#region On Stuff
		public override void OnEnter()
		{
			// The constraints are optional; a missing or wrongly typed object makes this cast
			// null, and no constraints are then sent.
			WeltaLin.ClientModels.PlayerProfileViewConstraints profileParam = profileContraints.Value as WeltaLin.ClientModels.PlayerProfileViewConstraints;
			PlayFab.ClientModels.PlayerProfileViewConstraints playfabCBIP = profileParam != null ? profileParam.playerProfileViewConstraints : null;
			// playfabID is marked as a required field, so the editor expects a value here even
			// though the request would accept the lookup without it.
			GetPlayerProfileRequest request = new GetPlayerProfileRequest ()
			{
				PlayFabId = playfabID.Value,
					ProfileConstraints = playfabCBIP,
			};
			PlayFabClientAPI.GetPlayerProfile (request,
				(result) => { 

					// Object variables hold Unity objects, so the PlayFab profile model is carried
					// inside a freshly created ScriptableObject wrapper. Each successful call
					// replaces the variable's value with a new wrapper.
					WeltaLin.ClientModels.PlayerProfileModel playerProfileObj = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PlayerProfileModel> ();
					playerProfileObj.playerProfileModel = result.PlayerProfile;
					playerProfileModel.Value = playerProfileObj;
					
					// The success message appears only when log is set, while the error message
					// below is always written.
					if(log)
						Debug.Log("PVUELog - Getting Player Profile was successful (Client)!");
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					Debug.Log("PVUELog - There was an error Getting Player Profile (Client)! The error is: '" +  errorCall.Error + "'!");
					error.Value =  errorCall.Error.ToString();
					
					// Finish is not called on this path, so the state leaves only through the
					// transition that errorEvent triggers.
					Fsm.Event(errorEvent);

					return;
				}
			);
			
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
