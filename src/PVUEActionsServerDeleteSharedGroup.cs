/*
 * Sends the shared group ID to the PlayFab server API's DeleteSharedGroup call and waits for its
 * asynchronous result. On success it logs only when log is set and then calls Finish. On failure
 * it always logs, stores the error code text in error and sends errorEvent, leaving the action
 * unfinished so the FSM transition decides what happens next.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Deletes a shared group, freeing up the shared group ID to be reused for a new group. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerDeleteSharedGroup : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			DeleteSharedGroupRequest pReq = new DeleteSharedGroupRequest
			{
				SharedGroupId = shareGroupID.Value
			};
			
			// No data is read from the result; reaching this callback is itself the signal that
			// the delete succeeded.
			PlayFabServerAPI.DeleteSharedGroup(pReq, result => 
			{
				if(log)
				{
					Debug.Log ("PVUELog - Deleting Shared Group Members was successful (Server)!");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Deleting Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				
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
