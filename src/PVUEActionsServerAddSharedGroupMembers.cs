/*
 * Copies a string array of player IDs into a list and asks the PlayFab server API to add those
 * players to a shared group, as a PlayMaker action. OnEnter builds the request and starts the
 * asynchronous call, and the state stays active until a callback runs. On success it calls Finish.
 * On failure it stores the error code text in error, always logs it and sends errorEvent instead
 * of finishing.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds users to the set of those able to update both the shared data, as well as the set of users in the group. Only users in the group (and the server) can add new members. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerAddSharedGroupMembers : FsmStateAction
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
			// Each element is cast with as, so an entry that is not a string is added as null
			// rather than throwing.
			List<string> pList = new List<string>();
			for(int i = 0; i < playfabIDs.Values.Length; i++)
			{
				pList.Add(playfabIDs.Values[i] as string);
			}
			
			AddSharedGroupMembersRequest pReq = new AddSharedGroupMembersRequest
			{
				SharedGroupId = shareGroupID.Value, PlayFabIds = pList
			};
			
			// The log flag only gates the success message; the error callback below logs whether
			// or not log is set.
			PlayFabServerAPI.AddSharedGroupMembers(pReq, result => 
			{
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
