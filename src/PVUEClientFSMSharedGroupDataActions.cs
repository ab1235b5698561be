/*
 * Wraps five PlayFab shared-group client calls as PlayMaker actions: creating a group, adding and
 * removing members, reading its data and writing its data. Each OnEnter converts FSM arrays into
 * the List or Dictionary the request expects, sends the request and returns. A success callback
 * copies any response into FSM variables and calls Finish, while an error callback records the
 * error code in error and fires errorEvent without finishing. Group identifiers pass between these
 * actions only through FSM variables, such as the ID the create action stores.
 */
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds users to the set of those able to update both the shared data, as well as the set of users in the group. Only users in the group can add new members.")]
    public class PVUEActionsClientAddSharedGroupMembers : FsmStateAction
    {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		[RequiredField]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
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
			// Each FSM array entry is cast with as string, so a non-string entry becomes null in
			// the list rather than throwing; an empty array sends an empty list.
			List<string> thePlayfabIDs = new List<string> { };
			for (int x = 0; x < playfabIDs.Values.Length; x++)
			{
				thePlayfabIDs.Add(playfabIDs.Values[x] as string);
			}

			AddSharedGroupMembersRequest request = new AddSharedGroupMembersRequest
			{
				SharedGroupId = shareGroupID.Value,
				PlayFabIds = thePlayfabIDs,
			};

			// Only success or failure matters here, because nothing from the result is copied back
			// to the FSM.
			PlayFabClientAPI.AddSharedGroupMembers(request,
				result =>
				{
					if (log)
					{
						Debug.Log("PVUELog - Adding Shared Group Members was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					// The error is logged whether or not log is on; only the success message
					// depends on log.
					Debug.Log("PVUELog - There was an error Adding Shared Group Members (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
    }

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Requests the creation of a shared group object, containing key/value pairs which may be updated by all members of the group. Upon creation, the current user will be the only member of the group.")]
	public class PVUEActionsClientCreateSharedGroup : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;

		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for the shared group. (Read Only)")]
		public FsmString shareGroupIDResponse;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// shareGroupID may be left empty and is passed through as the FSM holds it.
			CreateSharedGroupRequest request = new CreateSharedGroupRequest
			{
				SharedGroupId = shareGroupID.Value,
			};

			PlayFabClientAPI.CreateSharedGroup(request,
				result =>
				{
					// The identifier is read back from the result, so later actions have the
					// group's ID even when none was entered in the request.
					shareGroupIDResponse.Value = result.SharedGroupId;
					if (log)
					{
						Debug.Log("PVUELog - Creating Shared Group was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Creating Shared Group (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves data stored in a shared group object, as well as the list of members in the group. Non-members of the group may use this to retrieve group data, including membership, but they will not receive data for keys marked as private.")]
	public class PVUEActionsClientGetSharedGroupData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[Tooltip("Specific keys to retrieve from the shared group (if not specified, all keys will be returned).")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keys;

		[Tooltip("If true, return the list of all members of the shared group.")]
		public FsmBool getMembers;

		[ActionSection("Response Properties")]
		[Tooltip("Data for the requested keys. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;

		[Tooltip("Data for the requested keys. Value (Object) in Key-Value pair.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.SharedGroupDataRecord), "", 0, 0, 65536)]
		public FsmArray Data_Values;

		[Tooltip("List of PlayFabId identifiers for the members of this group, if requested.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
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
			// An empty keys array is sent as null, so leaving keys empty returns all the data.
			List<string> keysList = new List<string> { };
			for (int x = 0; x < keys.Values.Length; x++)
			{
				keysList.Add(keys.Values[x] as string);
			}

			// Example: keys holding "score" and "turn" requests just those two, while an empty
			// keys array makes Keys null and asks for all keys.
			GetSharedGroupDataRequest request = new GetSharedGroupDataRequest
			{
				SharedGroupId = shareGroupID.Value,
				Keys = keysList.Count > 0 ? keysList : null,
				GetMembers = getMembers.Value,
			};

			PlayFabClientAPI.GetSharedGroupData(request,
				result =>
				{
					// Keys and values are pulled from the same Data map in two separate passes.
					// Data_Keys[x] pairs with Data_Values[x] only because the map enumerates its
					// Keys and Values in matching order, as a Dictionary does.
					List<string> dataKeysList = new List<string>(result.Data.Keys);
					List<PlayFab.ClientModels.SharedGroupDataRecord> dataValuesList = new List<PlayFab.ClientModels.SharedGroupDataRecord>(result.Data.Values);
					Data_Keys.Values = dataKeysList.ToArray();
					// Each record is wrapped in a new ScriptableObject because Data_Values is
					// typed to the wrapper class.
					WeltaLin.ClientModels.SharedGroupDataRecord[] dataValues = new WeltaLin.ClientModels.SharedGroupDataRecord[dataValuesList.Count];
					for (int x = 0; x < dataValuesList.Count; x++)
					{
						dataValues[x] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.SharedGroupDataRecord>();
						dataValues[x].sharedGroupDataRecord = dataValuesList[x];
					}
					Data_Values.Values = dataValues;
					// Members is null when getMembers is false, so an empty list is stored then.
					members.Values = result.Members != null ? result.Members.ToArray() : new string[0];

					if (log)
					{
						Debug.Log("PVUELog - Getting Shared Group Data was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Getting Shared Group Data (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Removes users from the set of those able to update the shared data and the set of users in the group. Only users in the group can remove members. If as a result of the call, zero users remain with access, the group and its associated data will be deleted.")]
	public class PVUEActionsClientRemoveSharedGroupMembers : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		[RequiredField]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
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
			// Same conversion as in the add action: entries are cast with as string, non-strings
			// become null, and every listed ID goes into one request.
			List<string> thePlayfabIDs = new List<string> { };
			for (int x = 0; x < playfabIDs.Values.Length; x++)
			{
				thePlayfabIDs.Add(playfabIDs.Values[x] as string);
			}

			RemoveSharedGroupMembersRequest request = new RemoveSharedGroupMembersRequest
			{
				SharedGroupId = shareGroupID.Value,
				PlayFabIds = thePlayfabIDs,
			};

			// Per the tooltip, removing the last member deletes the group; the success callback
			// does not tell that case apart from an ordinary removal.
			PlayFabClientAPI.RemoveSharedGroupMembers(request,
				result =>
				{
					if (log)
					{
						Debug.Log("PVUELog - Removing Shared Group Members was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Removing Shared Group Members (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group can update the data.")]
	public class PVUEActionsClientUpdateSharedGroupData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[Tooltip("Key-value pairs to be written to the custom data. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;

		[Tooltip("Key-value pairs to be written to the custom data. Value (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Values;

		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray KeysToRemove;

		[Tooltip("Permission to be applied to all user data keys in this request.")]
		[ObjectType(typeof(UserDataPermission))]
		public FsmEnum permission;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Data_Keys and Data_Values pair by index, and the loop runs over Data_Keys only, so
			// Data_Values needs at least as many entries. Example: keys [a, b] with values [1, 2]
			// give {a: 1, b: 2}. A repeated key, or a non-string key that becomes null, makes
			// Dictionary.Add throw; a non-string value is stored as null.
			Dictionary<string, string> dataList = new Dictionary<string, string> { };
			for (int x = 0; x < Data_Keys.Values.Length; x++)
			{
				dataList.Add(Data_Keys.Values[x] as string, Data_Values.Values[x] as string);
			}

			// Keys to delete travel in the same request as the writes, and an empty KeysToRemove
			// array sends an empty list rather than null.
			List<string> keysToRemoveList = new List<string> { };
			for (int x = 0; x < KeysToRemove.Values.Length; x++)
			{
				keysToRemoveList.Add(KeysToRemove.Values[x] as string);
			}
			//Get the selected permission
			UserDataPermission permTypeString = (UserDataPermission)Enum.Parse(permission.Value.GetType(), permission.Value.ToString());

			// The permission parsed from the FSM enum's name applies to every key written by this
			// request.
			UpdateSharedGroupDataRequest request = new UpdateSharedGroupDataRequest
			{
				SharedGroupId = shareGroupID.Value,
				Data = dataList,
				KeysToRemove = keysToRemoveList,
				Permission = permTypeString
			};

			// As with the other write actions, success only logs and finishes; nothing is read
			// from the result.
			PlayFabClientAPI.UpdateSharedGroupData(request,
				result =>
				{
					if (log)
					{
						Debug.Log("PVUELog - Updating Shared Group Data was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Updating Shared Group Data (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}
}
