/*
 * Turns Kongregate user IDs into PlayFab IDs. OnEnter builds a string list from kongregateIDs,
 * sends the request and returns at once, so the state stays active while PlayFab answers. On
 * success, playabIDs is replaced by the PlayFab ID of every response entry and the action
 * finishes. On failure, the error code's name is stored in error and errorEvent is fired.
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Kongregate identifiers. The Kongregate identifiers are the IDs for the user accounts, available as 'user_id' from the Kongregate API methods(ex: developers.kongregate.com/docs/client/getUserId).")]
	public class PVUEActionsClientGetPlayfabIDsFromKongregate : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Kongregate identifiers (Kongregate's user_id) for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray kongregateIDs;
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
			// The loop keeps input order and count. Because of the as cast, a non-string value
			// contributes a null entry rather than being skipped.
			List<string> kongregateIdsParam = new List<string>();
			
			for(int i = 0;i < kongregateIDs.Values.Length;i++)
				kongregateIdsParam.Add(kongregateIDs.Values[i] as string);
			
			GetPlayFabIDsFromKongregateIDsRequest request = new GetPlayFabIDsFromKongregateIDsRequest ()
			{
				KongregateIDs = kongregateIdsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromKongregateIDs (request,
				(result) => { 
					
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs From Kongregate was successful (Client)!");

					// The output is rebuilt from scratch with result.Data.Count slots. Slot i is
					// filled from response entry i, so the order follows the response. For
					// example, five entries give five slots.
					playabIDs.Values = new string[result.Data.Count];
					
					for(int i = 0;i < result.Data.Count;i++)
						playabIDs.Values[i] = result.Data[i].PlayFabId;
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					// This message is printed even with log turned off, and control passes to
					// errorEvent instead of Finish.
					Debug.Log("PVUELog - There was an error Getting Playfab IDs From Kongregate (Client)! The error is: '" +  errorCall.Error + "'!");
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
