/*
 * Resolves Twitch user IDs to PlayFab IDs and returns both sides of each match. OnEnter copies
 * twitchIDs into a string list and sends the lookup, keeping the state active until a callback
 * runs. On success, it fills twitchIDsResult and playfabIDs from the same response entries, so
 * equal indexes belong together, and then finishes. On failure, it stores the error code's name
 * and sends errorEvent.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine;

using Random = UnityEngine.Random;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Twitch identifiers. The Twitch identifiers are the IDs for the user accounts, available as '_id' from the Twitch API methods (ex: github.com/justintv/Twitch-API/blob/master/v3_resources/users.md#get-usersuser).")]
	public class PVUEActionsClientGetPlayfabIDsFromTwitch : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray twitchIDs;
		[ActionSection("Response Properties")]
		[Tooltip("Unique Twitch identifiers for a user. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray twitchIDsResult;
		[Tooltip("Unique PlayFab identifiers for a user, or null if no PlayFab accounts are linked to the Twitch identifier. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray playfabIDs;
		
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
			// Non-string elements are added as null because of the as cast, so the list always has
			// the array's length.
			List<string> twitchIdsParam = new List<string>();
			
			for(int i = 0;i < twitchIDs.Values.Length;i++)
				twitchIdsParam.Add(twitchIDs.Values[i] as string);
			
			GetPlayFabIDsFromTwitchIDsRequest request = new GetPlayFabIDsFromTwitchIDsRequest ()
			{
				TwitchIds = twitchIdsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromTwitchIDs (request,
				(result) => { 

					// Both output arrays are sized from result.Data.Count and filled in response
					// order. This keeps them aligned: for example, twitchIDsResult[1] and
					// playfabIDs[1] both come from the second entry.
					twitchIDsResult.Values = new string[result.Data.Count];
					
					for(int i = 0;i < result.Data.Count;i++)
						twitchIDsResult.Values[i] = result.Data[i].TwitchId;

					// The second pass reads the same response entries in the same order, so its
					// indexes match the first pass.
					playfabIDs.Values = new string[result.Data.Count];

					for(int i = 0;i < result.Data.Count;i++)
						playfabIDs.Values[i] = result.Data[i].PlayFabId;

					// The success message is written only after both arrays are filled, and only
					// if log is set.
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs From Twitch was successful (Client)!");
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					Debug.Log("PVUELog - There was an error Getting Playfab IDs From Twitch (Client)! The error is: '" +  errorCall.Error + "'!");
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
