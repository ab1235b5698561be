/*
 * Reads a shared group's key/value data, and optionally its member list, through the PlayFab
 * server API. OnEnter turns the keys array into the request's key filter. The asynchronous success
 * callback then splits the returned dictionary into two parallel FSM arrays, Data_Keys and
 * Data_Values, and fills members. Each value record is wrapped in a new ScriptableObject of the
 * project's SharedGroupDataRecord type so it can sit in an FSM array. Finish is called only on
 * success; a failure fills error, is always logged and sends errorEvent.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves data stored in a shared group object, as well as the list of members in the group. The server can access all public and private group data. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerGetSharedGroupData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		[Tooltip("Specific keys to retrieve from the shared group (if not specified, all keys will be returned).")]
		[ArrayEditor(VariableType.String)]
		public FsmArray keys;
		[Tooltip("If true, return the list of all members of the shared group.")]
		public FsmBool getMembers;
		[ActionSection("Response Properties")]
		[Tooltip("Data for the requested keys. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[UIHint(UIHint.Variable)]
		[Tooltip("Data for the requested keys. Value (Object) in Key-Value pair.")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.SharedGroupDataRecord))]
		public FsmArray Data_Values;
		[Tooltip("List of PlayFabId identifiers for the members of this group, if requested.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray members;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// An empty key list is sent as null, so leaving the array empty returns all the data.
			List<string> pList = new List<string>();
			for(int i = 0; i < keys.Values.Length; i++)
			{
				// Entries that are not strings become null through the as cast and are still sent.
				pList.Add(keys.Values[i] as string);
			}
			
			GetSharedGroupDataRequest pReq = new GetSharedGroupDataRequest
			{
				SharedGroupId = shareGroupID.Value, Keys = pList.Count > 0 ? pList : null, GetMembers = getMembers.Value
			};
			
			PlayFabServerAPI.GetSharedGroupData(pReq, result => 
			{
				// Keys and Values of the same unchanged Dictionary enumerate in matching order, so
				// index i of Data_Keys names the record at index i of Data_Values.
				List<string> outputKeyList = new List<string>(result.Data.Keys);
				List<PlayFab.ServerModels.SharedGroupDataRecord> outputValueList = new List<PlayFab.ServerModels.SharedGroupDataRecord>(result.Data.Values);
				
				Data_Keys.Values = outputKeyList.ToArray();
				WeltaLin.ServerModels.SharedGroupDataRecord[] pSGDR_Array = new WeltaLin.ServerModels.SharedGroupDataRecord[outputValueList.Count];
				for(int i = 0; i < outputValueList.Count; i++)
				{
					// A new wrapper instance is created for every record on every call, and the
					// whole array replaces the previous one.
					pSGDR_Array[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.SharedGroupDataRecord>();
					pSGDR_Array[i].sharedGroupDataRecord = outputValueList[i];
				}
				Data_Values.Values = pSGDR_Array;

				// When the response has no member list, an empty array is written so members never
				// keeps IDs from an earlier call.
				members.Values = result.Members != null ? result.Members.ToArray() : new string[0];
				
				if(log)
				{
					Debug.Log ("PVUELog - Getting Shared Group Data was successful (Server)!");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Getting Shared Group Data (Server)! The error is: '" + errorCall.Error + "'!");
				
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
