/*
 * Asks the PlayFab server API to create a shared group, under the ID in shareGroupID when one is
 * given, and writes the ID the server reports back into shareGroupIDResponse. The call is
 * asynchronous: OnEnter only sends the request, and the state finishes in the success callback. On
 * failure the error code text goes into error, is always logged, and errorEvent is sent without
 * calling Finish.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Requests the creation of a shared group object, containing key/value pairs which may be updated by all members of the group. When created by a server, the group will initially have no members. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerCreateSharedGroup : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for the shared group. (Read Only)")]
		public FsmString shareGroupIDResponse;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			CreateSharedGroupRequest pReq = new CreateSharedGroupRequest
			{
				SharedGroupId = shareGroupID.Value
			};
			
			PlayFabServerAPI.CreateSharedGroup(pReq, result => 
			{
				// The ID is read from the result rather than from the input, so the output holds
				// the group's actual ID even when no ID was supplied.
				shareGroupIDResponse.Value = result.SharedGroupId;
				
				if(log)
				{
					Debug.Log ("PVUELog - Adding Shared Group Members was successful (Server)!");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Adding Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			}
			,
			null //customData
			,
			null //extraHeaders
			);
		}
	}
}
