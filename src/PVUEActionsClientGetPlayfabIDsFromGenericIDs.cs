/*
 * Maps generic service identifiers to PlayFab IDs. OnEnter takes the PlayFab GenericServiceId out
 * of each wrapper object in genericIDs, sends the list, and returns while the call is pending. On
 * success, it writes two parallel output arrays and then finishes: one holds new wrappers around
 * each returned generic ID, the other the matching PlayFab IDs. On failure, it logs and stores the
 * error code's name and sends errorEvent.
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
	[Tooltip("Retrieves the unique PlayFab identifiers for the given set of generic service identifiers. A generic identifier is the service name plus the service-specific ID for the player, as specified by the title when the generic identifier was added to the player account.")]
	public class PVUEActionsClientGetPlayfabIDsFromGenericIDs : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.GenericServiceId))]
		public FsmArray genericIDs;
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Game Center identifier. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.GenericServiceId))]
		public FsmArray GenericPlayFabIdPair_Keys;
		[Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Game Center identifier. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray GenericPlayFabIdPair_Values;
		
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
			object[] genericServiceIDsTemp = genericIDs.Values;
			// The plain array has the input's length, so the request carries one entry per element
			// of genericIDs, in the same order.
			PlayFab.ClientModels.GenericServiceId[] genericServiceIDsFinal = new PlayFab.ClientModels.GenericServiceId[genericServiceIDsTemp.Length];
			
			for(int i = 0;i < genericServiceIDsTemp.Length;i++)
				genericServiceIDsFinal[i] = (genericServiceIDsTemp[i] as WeltaLin.ClientModels.GenericServiceId).genericServiceId;
			
			GetPlayFabIDsFromGenericIDsRequest request = new GetPlayFabIDsFromGenericIDsRequest ()
			{
				GenericIDs = new List<PlayFab.ClientModels.GenericServiceId>(genericServiceIDsFinal),
			};
			PlayFabClientAPI.GetPlayFabIDsFromGenericIDs (request,
				(result) => { 
				
					if(log)
						Debug.Log("PVUELog - Getting Playfab IDs from GenericId was successful (Client)!");
					
					// Both output arrays are sized to the response, as in the other lookups; each
					// key is wrapped like the genericIDs input.
					GenericPlayFabIdPair_Keys.Values = new WeltaLin.ClientModels.GenericServiceId[result.Data.Count];
					GenericPlayFabIdPair_Values.Values = new string[result.Data.Count];
					// Keys[i] and Values[i] are filled from the same response entry, so the two
					// arrays stay paired by index. For example, with two entries, index 1 of both
					// arrays describes the second entry.
					for(int i = 0;i < result.Data.Count;i++)
					{
						// The key array holds Unity objects, so each returned generic ID gets its
						// own new ScriptableObject wrapper, the same type used for the genericIDs
						// input.
						WeltaLin.ClientModels.GenericServiceId key = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GenericServiceId>();
						key.genericServiceId = result.Data[i].GenericId;
						GenericPlayFabIdPair_Keys.Values[i] = key;
						GenericPlayFabIdPair_Values.Values[i] = result.Data[i].PlayFabId;
					}
					Finish();
					return;
					
				},
				(errorCall) => { 
					   
					// This is logged regardless of the log flag, and the state is left to
					// errorEvent's transition rather than finished.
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
