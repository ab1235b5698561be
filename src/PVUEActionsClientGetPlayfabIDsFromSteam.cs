/*
 * Looks up PlayFab IDs for a set of Steam profile IDs. OnEnter copies steamIDs into a string list,
 * sends it, and returns while the request is outstanding. The success callback refills playabIDs
 * from the response and finishes. The error callback stores the error code's name and sends
 * errorEvent.
 */
using System;
using System.Collections.Generic;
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.")]
	public class PVUEActionsClientGetPlayfabIDsFromSteam : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray steamIDs;
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Kongregate identifier. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray playabIDs;
		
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
			// Elements are cast with as, so anything that is not a string becomes null in the
			// list. The list keeps the same length and order as steamIDs.
			List<string> steamIdsParam = new List<string>();
			
			for(int i = 0;i < steamIDs.Values.Length;i++)
				steamIdsParam.Add(steamIDs.Values[i] as string);
			
			// The IDs are sent in string form through SteamStringIDs, which is why the FSM array
			// holds strings rather than numbers.
			GetPlayFabIDsFromSteamIDsRequest request = new GetPlayFabIDsFromSteamIDsRequest ()
			{
				SteamStringIDs = steamIdsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromSteamIDs (request,
				(result) => { 
					
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs From Steam was successful (Client)!");

					// The result array is newly created with one slot per response entry. For
					// example, with three entries, slot 2 holds the third entry's PlayFabId.
					playabIDs.Values = new string[result.Data.Count];
					
					for(int i = 0;i < result.Data.Count;i++)
						playabIDs.Values[i] = result.Data[i].PlayFabId;
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					// Logged even when log is false. The action stays unfinished here and relies
					// on errorEvent for the transition.
					Debug.Log("PVUELog - There was an error Getting Playfab IDs From Steam (Client)! The error is: '" +  errorCall.Error + "'!");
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
