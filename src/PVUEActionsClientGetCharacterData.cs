/*
 * A PlayMaker state action that asks the PlayFab client API for one character's custom data and
 * copies the answer into FSM variables. On entry it builds the request from the inputs and sends a
 * key list only when the keys array has entries. On success the returned keys and values are
 * written to two parallel arrays, then the action finishes. On failure the error text is stored
 * and errorEvent is sent instead of finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the title-specific custom data for the character which is readable and writable by the client.")]
	public class PVUEActionsClientGetCharacterData : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
		
		[Tooltip("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
		public FsmString playfabID;

		[Tooltip("Specific keys to search for in the custom user data.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keys;

		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;

		[ActionSection("Response Properties")]

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;

		[Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

		[UIHint(UIHint.Object)]
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.UserDataRecord), "", 0, 0, 65536)]
		public FsmArray Data_Values;

		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Stays null when the keys array is empty, so the request then carries no key list at
			// all.
			List<string> key = null;

			if (keys.Values.Length > 0)
			{
				// Copies the FSM array into a new list, which relies on its Values holding a
				// string array.
				var options = new List<string>(keys.Values as string[]);
				key = options;
			}
			
			// ifChangedFromDataVersion must be zero or more: Convert.ToUInt32 throws
			// OverflowException for a negative value such as -1, before any request is sent.
			var request = new GetCharacterDataRequest()
			{
				CharacterId = characterID.Value,
				PlayFabId = playfabID.Value,
				Keys = key,
				IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
			};

			PlayFabClientAPI.GetCharacterData(request, (result) => {
				characterIDResponse.Value = result.CharacterId;

				// Keys and Values of the same dictionary enumerate in matching order, so index i
				// of Data_Keys pairs with index i of Data_Values.
				var dataKeysResult = new List<string>(result.Data.Keys);
				Data_Keys.Values = dataKeysResult.ToArray();

				var dataValuesResult = new List<UserDataRecord>(result.Data.Values);
				// Sized from Count, which equals the number of values copied above, so every slot
				// is filled by the loop.
				WeltaLin.ClientModels.UserDataRecord[] finalDataValues = new WeltaLin.ClientModels.UserDataRecord[result.Data.Count];
				for (int i = 0; i < dataValuesResult.Count; i++)
				{
					// Each record is wrapped in a new instance made with
					// ScriptableObject.CreateInstance, since the FSM array stores objects of that
					// wrapper type.
					finalDataValues[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord>();
					finalDataValues[i].userDataRecord = dataValuesResult[i];
				}
				Data_Values.Values = finalDataValues;
				
				// Convert.ToInt32 throws OverflowException if the returned version is above
				// 2147483647.
				dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

				if (log == true)
                {
					Debug.Log("PVUELog - Getting Character Data was successful (Client)!");
                }

                Finish();
            },
            (errorCall) => {
					// The error is logged whether or not log is set, and Finish is not called on
					// this path.
					Debug.Log("PVUELog - There was an error Getting Character Data (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
