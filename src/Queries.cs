/*
 * Defines PlayMaker state actions that call the PlayFab server API for one user: one reads
 * read-only title data, one writes statistics, and the rest write or delete keys in different
 * categories of user data. Each action's OnEnter turns its inspector-bound Fsm fields into a
 * PlayFab request, passes success and error callbacks to PlayFabServerAPI, and returns before any
 * reply arrives. On success the callback fills response fields, optionally logs, and calls Finish.
 * On error it always logs, stores the error text, and fires errorEvent without finishing.
 * PlayMaker's untyped arrays are turned into PlayFab dictionaries and lists, with WeltaLin wrapper
 * objects carrying records and statistic updates.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Reads one user's read-only title data. The response fields are written only inside the
	/// success callback, so until it runs they keep whatever values they held before the state was
	/// entered.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsServerGetUserReadOnlyData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		/// <summary>
		/// Must be backed by a string array. OnEnter casts Values with "as", so any other element
		/// type yields null, and the List constructor then throws ArgumentNullException.
		/// </summary>
		[Tooltip("Specific keys to search for in the custom user data.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray keys;
		/// <summary>
		/// Passed through Convert.ToUInt32, so a negative value throws OverflowException in OnEnter
		/// before any request is sent.
		/// </summary>
		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;
		/// <summary>
		/// Filled in step with Data_Values, so index i here names the record at index i there.
		/// </summary>
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		/// <summary>
		/// Receives one newly created wrapper per returned record. Its element type is the WeltaLin
		/// wrapper, not the PlayFab record itself.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
		public FsmArray Data_Values;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Controls only the success message. Error messages are logged whether or not this is set.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fired from the error callback. That path does not call Finish, so this event is how the
		/// state leaves after a failed call.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerGetUserReadOnlyData()
		{
		}
		
		/// <summary>
		/// Builds and sends the request, then returns at once. The result comes back later through
		/// OnSuccess or OnError, and the action stays active until one of them finishes it or fires
		/// an event.
		/// </summary>
		public override void OnEnter()
		{
			// Converts the array of keys from playmaker to strings.
			List<string> keysList = new List<string>(keys.Values as string[]);
			
			// Build the request
			var request = new GetUserDataRequest
			{ 
				Keys = keysList,
				PlayFabId = playfabID.Value,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
			};
			
			// On Success
			Action<GetUserDataResult> OnSuccess = result =>
			{
				// Copies the identifier the server reports, which may differ from the playfabID
				// input when that was left to its default.
				thePlayfabID.Value = result.PlayFabId;
				// Keys and Values of the same unchanged Dictionary enumerate in matching order,
				// which keeps the two output arrays aligned. For example, data holding "a"→r1 and
				// "b"→r2 gives Data_Keys ["a","b"] and wrappers of r1 and r2 in that order.
				List<string> listData_Keys = new List<string>(result.Data.Keys);
				
				// Replaces the whole array, so entries from an earlier run do not linger.
				Data_Keys.Values = listData_Keys.ToArray();
				
				// P-VUE Generated Variable
				List<PlayFab.ServerModels.UserDataRecord> listData_Values = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
				
				// Copies the list from playmaker to the array playmaker expects.
				WeltaLin.ServerModels.UserDataRecord[] values = new WeltaLin.ServerModels.UserDataRecord[listData_Values.Count];
				
				// Wraps each PlayFab record in a ScriptableObject because the FsmArray is typed to
				// the wrapper class. A fresh set of instances is created on every successful call.
				for (int i = 0; i < listData_Values.Count; i++)
				{
					values[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
					// The wrapper holds the record from the response, so reading fields of
					// Data_Values later reads that record.
					values[i].userDataRecord = listData_Values[i];
				}
				
				// Assigned only after every slot is filled, so the FSM never sees a half-built
				// array.
				Data_Values.Values = values;
					
				// Convert.ToInt32 throws OverflowException if the reported version exceeds
				// int.MaxValue. The FsmInt can therefore hold only versions within int range.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);
				

				// Logging here is optional and has no effect on the result or on Finish.
				if(log)
				{
					Debug.Log("PVUELog - Getting User Data was successful (Server)!");
				}
				
				// Marks the action done so the state can move on. It is reached only on success,
				// after every output field has been written.
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				// The error is always written to the console, even when log is false.
				Debug.Log("PVUELog - There was an error Getting User Data (Server)! The error is: '" + errorCall.Error + "'!");
				// Set before the event fires, so any state entered through errorEvent can read the
				// error text.
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			// No custom data or extra headers go with this request. Both are passed as null.
			object customData = null;
			PlayFabServerAPI.GetUserReadOnlyData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Sends new values for one user's statistics. Its only outputs are Finish on success, or the
	/// error string and errorEvent on failure.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the values of the specified title-specific statistics for the user.")]
	public class PVUEActionsServerUpdatePlayerStatistics: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("User for whom statistics are being requested.")]
		public FsmString playfabID;
		/// <summary>
		/// Must hold WeltaLin StatisticUpdate wrappers. The statisticUpdate field of each element
		/// is what gets sent.
		/// </summary>
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Statistics to be updated with the provided values.")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.StatisticUpdate))]
		public FsmArray statistics;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Controls only the success message, as in the other actions.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdatePlayerStatistics()
		{
		}
		
		/// <summary>
		/// Casts the FsmArray with "as". If Values is not an array of the wrapper type,
		/// statisticsArray is null and reading its Length throws NullReferenceException. An empty
		/// array sends an empty statistics list.
		/// </summary>
		public override void OnEnter()
		{
			// Values from playmaker.
			var statisticsArray = statistics.Values as WeltaLin.ServerModels.StatisticUpdate[];
			
			// Building the values P-VUE Expects to fill.
			var statisticsList = new PlayFab.ServerModels.StatisticUpdate[statisticsArray.Length];
			
			// Copies the values from playmaker.
			for (int i = 0; i < statisticsList.Length; i++)
			{
				statisticsList[i] = new PlayFab.ServerModels.StatisticUpdate();
				// Takes the element's statisticUpdate as the slot's value. A null element in the
				// array throws NullReferenceException here.
				statisticsList[i] = statisticsArray[i].statisticUpdate;
			}
						
			// Build the request object
			var request = new UpdatePlayerStatisticsRequest
			{
				PlayFabId = playfabID.Value,
				Statistics = new List<PlayFab.ServerModels.StatisticUpdate>(statisticsList)
			};
				
			// On Success
			Action<UpdatePlayerStatisticsResult> OnSuccess = result =>
			{
				// Nothing is read from the result. Success alone finishes the action.
				if(log)
				{
					Debug.Log("PVUELog - Updating Player Statistics was successful (Server)!");
				}
				
				// Finish is reached only on success. Errors leave the action running until
				// errorEvent moves the state.
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				// Errors are always logged, then stored and signalled as in the other actions.
				Debug.Log("PVUELog - There was an error Updating Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// Sent with null custom data and null headers, like every call here.
			PlayFabServerAPI.UpdatePlayerStatistics(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's client-readable and client-writable title data in a
	/// single request. The chosen permission applies to every key written.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Creates and updates the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateUserData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		/// <summary>
		/// Paired by index with Data_Values. Each key must be unique and non-null.
		/// </summary>
		[Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		/// <summary>
		/// Each string element is sent as a key to delete. Elements that are not strings become
		/// null through the "as" cast.
		/// </summary>
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		/// <summary>
		/// A plain enum field, not an Fsm variable, so it is set in the inspector and cannot be
		/// bound to an FSM variable.
		/// </summary>
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission Permission;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserData()
		{
		}
		
		/// <summary>
		/// Turns the parallel key and value arrays into a dictionary, collects the deletions, and
		/// sends both in one request. The version comes back through OnSuccess.
		/// </summary>
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// The loop count comes from Data_Keys, so Data_Values needs at least as many entries,
			// and any extra values are ignored. Keys ["a","b"] with values ["1","2","3"] send
			// {a:"1", b:"2"}. A repeated key makes Dictionary.Add throw ArgumentException, and a
			// null key throws ArgumentNullException.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			// Copies the deletions one by one in order. An empty KeysToRemove sends an empty list
			// rather than null.
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
				Permission = Permission,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// Stores the version the server reports after the write. It goes through
				// Convert.ToInt32, so a version above int.MaxValue throws OverflowException.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Data (Server)! The error is: '" + errorCall.Error + "'!");
				// Stored before the event fires so states reached through errorEvent can read it.
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserData.
			PlayFabServerAPI.UpdateUserData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's title data that the client cannot see. The request
	/// carries no permission field, so this action has none.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the title-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsServerUpdateUserInternalData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserInternalData()
		{
		}
		
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// Same pairing rule as the other writers. The key count drives the loop, and duplicate
			// or null keys make Dictionary.Add throw.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			// Deletions are collected the same way. Elements that are not strings become null.
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserInternalDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// The reported data version is converted into the FsmInt output. It is written
				// only on success.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Internal Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// errorEvent is the only way out of the state on failure, since Finish is not
				// called here.
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserInternalData.
			PlayFabServerAPI.UpdateUserInternalData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's publisher-level data, with the lowercase permission
	/// field applied to each key written.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the publisher-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateUserPublisherData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		/// <summary>
		/// Set in the inspector and copied into the request unchanged.
		/// </summary>
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserPublisherData()
		{
		}
		
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// Key i is paired with value i. A repeated key throws from Dictionary.Add before
			// anything is sent.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
				Permission = permission,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// Updated only after a successful write. A failure leaves the previous value in
				// place.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Publisher Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Publisher Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserPublisherData, using an
			// UpdateUserDataRequest.
			PlayFabServerAPI.UpdateUserPublisherData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's publisher-level data through the internal-data request
	/// type. Like the title internal writer, it has no permission field.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the publisher-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsServerUpdateUserPublisherInternalData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserPublisherInternalData()
		{
		}
		
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// The loop count comes from Data_Keys, and Data_Values must be at least that long.
			// Non-string entries become null through the "as" cast.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			// An empty KeysToRemove array gives an empty list, so no keys are deleted.
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserInternalDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// Stores the version returned for this write. It goes through Convert.ToInt32, as
				// in the other writers.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Publisher Internal Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Publisher Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Fired after the error text is stored. The action is not finished.
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserPublisherInternalData.
			PlayFabServerAPI.UpdateUserPublisherInternalData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's publisher-level read-only data, using the same
	/// pairing, deletion and permission handling as the other data writers.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the publisher-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateUserPublisherReadOnlyData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		/// <summary>
		/// Copied into the request unchanged and applied to every key written in this call.
		/// </summary>
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserPublisherReadOnlyData()
		{
		}
		
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// Builds the key to value map from the parallel arrays. A repeated or null key throws
			// before the request is built.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
				Permission = permission,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// Written only inside the success callback, before logging and Finish.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Publisher Read-Only Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Publisher Read-Olny Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Hands control to the FSM through errorEvent. Finish is not called on this path.
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserPublisherReadOnlyData, using an
			// UpdateUserDataRequest.
			PlayFabServerAPI.UpdateUserPublisherReadOnlyData(request, OnSuccess, OnError, customData, headers);
		}
	}
	
	/// <summary>
	/// Writes and deletes keys in one user's title-level read-only data. Its request shape and
	/// callbacks match the other permission-carrying writers.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the title-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsServerUpdateUserReadOnlyData: FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsServerUpdateUserReadOnlyData()
		{
		}
		
		public override void OnEnter()
		{
			// Converts the key value pair for data manipulation.
			var Data = new Dictionary<string, string>();
			// Same pairing as elsewhere: key i takes value i, and extra values beyond the key
			// count are ignored.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				Data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			
			// Converts the array for data manipulation.
			List<string> KeysToRemoveList = new List<string>();
			// Each deletion key is copied in order into the list sent with the request.
			for (int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				KeysToRemoveList.Add(KeysToRemove.Values[i] as string);
			}
			
			// Build the request
			var request = new UpdateUserDataRequest
			{
				PlayFabId = playfabID.Value,
				Data = Data,
				KeysToRemove = KeysToRemoveList,
				Permission = permission,
			};
				
			// On Success
			Action<UpdateUserDataResult> OnSuccess = result =>
			{
				// Converted into the FsmInt output only on success. An overflowing version throws
				// inside the callback.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating User Read-Only Data was successful (Server)!");
				}
				
				Finish();
			};
			
			// On Error
			Action<PlayFabError> OnError = errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Read-Olny Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Lets the FSM react to the failure after the error text is stored.
				Fsm.Event (errorEvent);
			};
			
			//Define request data (if needed)
			Dictionary<string, string> headers = null;
			object customData = null;
			// This action's writes go through UpdateUserReadOnlyData, with null custom data and
			// null headers.
			PlayFabServerAPI.UpdateUserReadOnlyData(request, OnSuccess, OnError, customData, headers);
		}
	}
}
