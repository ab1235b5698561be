/*
 * Removes a list of players from a shared group through the PlayFab server API. OnEnter copies the
 * playfabIDs FSM array into a string list, builds the request and starts the asynchronous call.
 * Success optionally logs and calls Finish. Failure always logs, stores the error code text in
 * error and sends errorEvent instead of finishing, so the state stays active unless that event
 * leads elsewhere.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Removes users from the set of those able to update the shared data and the set of users in the group. Only users in the group can remove members. If as a result of the call, zero users remain with access, the group and its associated data will be deleted. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerRemoveSharedGroupMembers : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		[RequiredField][Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray playfabIDs;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			List<string> pList = new List<string>();
			// An empty playfabIDs array still sends a request with an empty list; elements that
			// are not strings are sent as null through the as cast.
			for(int i = 0; i < playfabIDs.Values.Length; i++)
			{
				pList.Add(playfabIDs.Values[i] as string);
			}
			
			RemoveSharedGroupMembersRequest pReq = new RemoveSharedGroupMembersRequest
			{
				SharedGroupId = shareGroupID.Value, PlayFabIds = pList
			};
			
			// Nothing from the result is read; reaching this callback means the removal went
			// through.
			PlayFabServerAPI.RemoveSharedGroupMembers(pReq, result => 
			{
				if(log)
				{
					Debug.Log ("PVUELog - Removing Shared Group Members was successful (Server)!");
				}

				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Removing Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				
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
