/*
 * Looks up PlayFab IDs for the Facebook IDs held in an FSM string array. OnEnter copies the array
 * into a list for the request, sends it and returns while the call is in flight. The success
 * callback replaces PlayabIDs with one PlayFab ID per response entry and finishes. The error
 * callback logs and stores the error and sends errorEvent.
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.")]
	public class PVUEActionsClientGetPlayfabIDsFromFacebook : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray FacebookIDs;

		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Facebook identifier. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray PlayabIDs;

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
			// Each element is cast with as, so an element that is not a string becomes null but
			// still keeps its place. For example, an input of {"a", 5} is sent as {"a", null}, and
			// the list always has the input's length.
			List<string> facebookIDsParam = new List<string>();
			
			for(int i = 0;i < FacebookIDs.Values.Length;i++)
				facebookIDsParam.Add(FacebookIDs.Values[i] as string);
			
			GetPlayFabIDsFromFacebookIDsRequest request = new GetPlayFabIDsFromFacebookIDsRequest ()
			{
				FacebookIDs = facebookIDsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromFacebookIDs (request,
				(result) => { 
					
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs from Facebook was successful (Client)!");

					// The output array is replaced rather than resized and has exactly one slot
					// per response entry, in response order. For example, three entries give a
					// length-3 array whose slot i holds entry i's PlayFabId.
					PlayabIDs.Values = new string[result.Data.Count];

					for(int i = 0;i < result.Data.Count;i++)
						PlayabIDs.Values[i] = result.Data[i].PlayFabId;
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					Debug.Log("PVUELog - There was an error getting the Playfab IDs from Facebook (Client)! The error is: '" +  errorCall.Error + "'!");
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
