/*
 * Writes, overwrites and deletes keys of a shared group through the PlayFab server API. OnEnter
 * pairs Data_Keys with Data_Values by index into a dictionary, collects KeysToRemove into a list,
 * and sends both with one permission setting for the written keys. The call is asynchronous.
 * Success optionally logs and calls Finish; failure always logs, fills error and sends errorEvent
 * without finishing.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group (and the server) can update the data. Shared Groups are designed for sharing data between a very small number of players, please see our guide: https://api.playfab.com/docs/tutorials/landing-players/shared-groups")]
	public class PVUEActionsServerUpdateSharedGroupData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		[Tooltip("Key-value pairs to be written to the custom data. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("Key-value pairs to be written to the custom data. Value (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		[Tooltip("Permission to be applied to all user data keys in this request.")]
		public UserDataPermission permission;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			Dictionary<string, string> pDic = new Dictionary<string, string>();
			// The loop runs over Data_Keys only, so Data_Values needs at least as many entries.
			// Extra values are ignored, and a missing one throws IndexOutOfRangeException before
			// any request is sent.
			for(int i = 0; i < Data_Keys.Values.Length; i++)
			{
				// Dictionary.Add throws on a repeated key or a null key, so keys ["hp", "hp"]
				// abort OnEnter instead of keeping the last value.
				pDic.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			List<string> pList = new List<string>();
			// An empty KeysToRemove still sends an empty list rather than null.
			for(int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				pList.Add(KeysToRemove.Values[i] as string);
			}
			
			UpdateSharedGroupDataRequest pReq = new UpdateSharedGroupDataRequest
			{
				SharedGroupId = shareGroupID.Value, Data = pDic, KeysToRemove = pList, Permission = permission
			};
			
			PlayFabServerAPI.UpdateSharedGroupData(pReq, result => 
			{
				if(log)
				{
					Debug.Log ("PVUELog - Updating Shared Group Data was successful! (Server)");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Updating Shared Group Data (Server)! The error is: '" + errorCall.Error + "'!");
				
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
