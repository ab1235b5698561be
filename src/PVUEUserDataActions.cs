using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Creates and updates the title-specific custom data for the user which is readable and writable by the client.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Creates and updates the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsClientUpdateUserData : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		public FsmArray KeysToRemove;
		
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
		/// <summary>
		/// Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Builds the request from the inspector arrays, sends it, and either finishes the state on
		/// success or stores the error and fires errorEvent; the state does not finish on failure.
		/// </summary>
		public override void OnEnter()
		{
			var requestData = new Dictionary<string, string>();
			// Data_Keys drives the loop, so Data_Values must have at least as many entries, or
			// indexing throws; extra values are ignored.
			for(int i = 0; i < Data_Keys.Values.Length; i++)
			{
				// Dictionary.Add throws on a repeated key or a null key, so every key in Data_Keys
				// must be distinct and non-null.
				requestData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}

			var requestKeysToRemove = new List<string>();
			// An empty KeysToRemove array sends an empty list, which removes nothing.
			for(int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				requestKeysToRemove.Add(KeysToRemove.Values[i] as string);
			}

			var request = new UpdateUserDataRequest
			{
				Data = requestData,
				KeysToRemove = requestKeysToRemove,
				Permission = permission
			};

			// The callbacks run later, after the service replies, so the output variables are not
			// set when OnEnter returns.
			PlayFabClientAPI.UpdateUserData(request, (result) => {
				// Convert.ToInt32 throws OverflowException if the returned version exceeds Int32
				// range.
				dataVersion.Value = System.Convert.ToInt32(result.DataVersion);
				if (log) UnityEngine.Debug.Log("PVUELog - Updating User Data was successful (Client)!");
				Finish();
			}, (errorCall) => {
				// Errors are always logged, whether or not log is set.
				UnityEngine.Debug.Log("PVUELog - There was an error Updating User Data (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
	
	/// <summary>
	/// Creates and updates the publisher-specific custom data for the user which is readable and writable by the client.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Creates and updates the publisher-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsClientUpdateUserPublisherData : FsmStateAction
	{
		#region Variables
		[ActionSection("Request Properties")]
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		public FsmArray KeysToRemove;
		
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
		/// <summary>
		/// Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Same flow as the title-data action, but sent to the publisher-wide user data call with
		/// the same request type.
		/// </summary>
		public override void OnEnter()
		{
			var requestData = new Dictionary<string, string>();
			// Data_Values must be at least as long as Data_Keys; keys must be unique and non-null
			// or Add throws.
			for(int i = 0; i < Data_Keys.Values.Length; i++)
			{
				requestData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}

			var requestKeysToRemove = new List<string>();
			for(int i = 0; i < KeysToRemove.Values.Length; i++)
			{
				requestKeysToRemove.Add(KeysToRemove.Values[i] as string);
			}

			var request = new UpdateUserDataRequest
			{
				Data = requestData,
				KeysToRemove = requestKeysToRemove,
				Permission = permission
			};

			// Uses UpdateUserDataRequest for the publisher call, so KeysToRemove and Permission
			// behave as in the title-data action.
			PlayFabClientAPI.UpdateUserPublisherData(request, (result) => {
				dataVersion.Value = System.Convert.ToInt32(result.DataVersion);
				if (log) UnityEngine.Debug.Log("PVUELog - Updating User Publisher Data was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Updating User Publisher Data (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
