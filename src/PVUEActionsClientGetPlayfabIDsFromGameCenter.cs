/*
 * Resolves Game Center player identifiers to PlayFab IDs. OnEnter turns the gameCenterIDs string
 * array into a request list and sends it, leaving the state active until a callback runs. On
 * success, playabIDs is rebuilt from the response and the action finishes. On failure, the error
 * code's name goes into error and errorEvent is sent.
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Game Center identifiers (referenced in the Game Center Programming Guide as the Player Identifier).")]
	public class PVUEActionsClientGetPlayfabIDsFromGameCenter : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray gameCenterIDs;
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Game Center identifier. (Read Only)")]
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
			// The list keeps the array's order and length. Any element that is not a string is
			// added as null, because of the as cast.
			List<string> gameCenterIdsParam = new List<string>();
			
			for(int i = 0;i < gameCenterIDs.Values.Length;i++)
				gameCenterIdsParam.Add(gameCenterIDs.Values[i] as string);
			
			GetPlayFabIDsFromGameCenterIDsRequest request = new GetPlayFabIDsFromGameCenterIDsRequest ()
			{
				GameCenterIDs = gameCenterIdsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromGameCenterIDs (request,
				(result) => { 
					
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs from Game Center was successful (Client)!");

					// The size comes from the response, not the request, so the output length
					// matches result.Data. For example, with two entries, playabIDs[1] is the
					// second entry's PlayFabId.
					playabIDs.Values = new string[result.Data.Count];

					for(int i = 0;i < result.Data.Count;i++)
						playabIDs.Values[i] = result.Data[i].PlayFabId;
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					// This is logged even when log is off, and the action does not finish on this
					// path.
					Debug.Log("PVUELog - There was an error Getting Playfab IDs from Game Center (Client)! The error is: '" +  errorCall.Error + "'!");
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
