/*
 * Asks PlayFab for a player's combined info and stores the reply in FSM variables when it arrives.
 * OnEnter takes the PlayFab request flags out of the wrapper object in infoRequestParameters and
 * sends them with playfabID. It then returns without finishing, so the state stays active until a
 * callback runs. On success, the reply's PlayFabId and a new wrapper around its payload go into
 * the output variables and the action finishes. On failure, the error is logged and stored, and
 * errorEvent is sent instead.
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
	[Tooltip("Retrieves all of the user's different kinds of info.")]
	public class PVUEActionsClientGetPlayerCombinedInfo : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip("Flags for which pieces of info to return for the user."), ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams)), UIHint(UIHint.Variable)]
		public FsmObject infoRequestParameters;

		[ActionSection("Response Properties")]
		[Tooltip("Player's unique PlayFabId. (Read Only)")]
		public FsmString playfabIDResult;
		[Tooltip("Results for requested info. (Read Only)"), ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload)), UIHint(UIHint.Variable)]
		public FsmObject infoResultPayload;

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
			// The FSM variable holds the Unity-side wrapper, but the PlayFab request needs the
			// plain model carried inside it, which is read on the next line.
			WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams infoParam = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
			PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams playfabCBIP = infoParam.getPlayerCombinedInfoRequestParams;
			GetPlayerCombinedInfoRequest request = new GetPlayerCombinedInfoRequest ();
			request = new GetPlayerCombinedInfoRequest ()
			{
				PlayFabId = playfabID.Value,
					InfoRequestParameters = playfabCBIP,
			};
			// Only the success callback calls Finish. The error callback hands control to whatever
			// transition errorEvent triggers, so the state does not end by itself on failure.
			PlayFabClientAPI.GetPlayerCombinedInfo (request,
				(result) => { 

					playfabIDResult.Value = result.PlayFabId;
					// A PlayMaker object variable stores Unity objects, so the PlayFab payload is
					// put inside a ScriptableObject wrapper rather than stored directly. A new
					// instance is created on every successful call.
					WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload infoResultPayloadObj = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload> ();
					infoResultPayloadObj.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
					infoResultPayload.Value = infoResultPayloadObj;
					if(log)
						Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");

					Finish();
					return;

				},
				(errorCall) => { 
					   
					// This message is logged whether or not log is set, unlike the success message
					// above. The stored error text is the error code's name.
					Debug.Log("PVUELog - There was an error Getting User Combined Info (Client)! The error is: '" +  errorCall.Error + "'!");
					error.Value =  errorCall.Error.ToString();
					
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
