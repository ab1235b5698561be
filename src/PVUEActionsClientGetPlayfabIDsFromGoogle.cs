/*
 * Converts Google account IDs into PlayFab IDs. OnEnter copies googleIDs into a string list and
 * sends the lookup, then returns and leaves the state running. The success callback overwrites
 * playabIDs with the PlayFab ID from each response entry and finishes. The error callback writes
 * the error code's name to error and sends errorEvent.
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of Google identifiers. The Google identifiers are the IDs for the user accounts, available as 'id' in the Google+ People API calls.")]
	public class PVUEActionsClientGetPlayfabIDsFromGoogle : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Google identifiers (Google+ user IDs) for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray googleIDs;
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Google identifier. (Read Only)")]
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
			// The array elements are copied one by one because the request takes a list of strings
			// while FsmArray.Values is an object array. Non-string elements turn into null.
			List<string> googleIdsParam = new List<string>();
			
			for(int i = 0;i < googleIDs.Values.Length;i++)
				googleIdsParam.Add(googleIDs.Values[i] as string);
			
			GetPlayFabIDsFromGoogleIDsRequest request = new GetPlayFabIDsFromGoogleIDsRequest ()
			{
				GoogleIDs = googleIdsParam,
			};
			PlayFabClientAPI.GetPlayFabIDsFromGoogleIDs (request,
				(result) => { 
					
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs From Google was successful (Client)!");

					// A new array sized to the response replaces any earlier contents. For
					// example, if the response has four entries, playabIDs has length 4 whatever
					// its previous length was.
					playabIDs.Values = new string[result.Data.Count];
					
					for(int i = 0;i < result.Data.Count;i++)
						playabIDs.Values[i] = result.Data[i].PlayFabId;
					
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					// Failure is always logged, independent of log, and Finish is not called.
					Debug.Log("PVUELog - There was an error Getting Playfab IDs From Google (Client)! The error is: '" +  errorCall.Error + "'!");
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
