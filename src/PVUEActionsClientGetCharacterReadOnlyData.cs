/*
 * Fetches a character's read-only custom data through the PlayFab client API. It splits the
 * returned dictionary into a key array, a parallel array of ScriptableObject-wrapped data records,
 * and the data version. An empty key list is sent as null, and the character ID is copied back
 * from the reply. Outputs are written only in the success callback, which then calls Finish. A
 * failure logs, stores the error text and fires errorEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the title-specific custom data for the character which can only be read by the client.")]
	public class PVUEActionsClientGetCharacterReadOnlyData : FsmStateAction
	{
		
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip ("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[Tooltip ("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
		public FsmString playfabID;

		[ArrayEditor(VariableType.String)]
		[Tooltip ("Specific keys to search for in the custom user data.")]
		public FsmArray keys;

		[Tooltip ("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;

		[ActionSection ("Response Properties")]

		[Tooltip ("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
		public FsmString characterIDResponse;

		[ArrayEditor(VariableType.String)]
		[Tooltip ("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys;

		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof (WeltaLin.ClientModels.UserDataRecord))]
		[Tooltip ("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		public FsmArray Data_Values;

		[Tooltip ("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;



		public override void OnEnter()
		{
			// Stays null when keys is empty, so the request then carries no key filter at all
			// rather than an empty one.
			List<string> keysRetrieved = null;

			if((keys.Values.Length) > 0)
			{
				keysRetrieved = new List<string>((string[])keys.Values);
			}

			// Convert.ToUInt32 throws OverflowException for a negative ifChangedFromDataVersion,
			// so that variable has to be zero or more before the request can be built.
			var request = new GetCharacterDataRequest
			{
				CharacterId = characterID.Value,
				PlayFabId = playfabID.Value,
				Keys = keysRetrieved,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
			};

			PlayFabClientAPI.GetCharacterReadOnlyData(request, result =>
				{
					characterIDResponse.Value = result.CharacterId;

					// Keys and Values of result.Data enumerate in matching order, so Data_Keys[i]
					// names the record at Data_Values[i]; a reply with two keys fills both arrays
					// with two items.
					var retrievedUserKeys = new List<string>(result.Data.Keys);
					Data_Keys.Values = retrievedUserKeys.ToArray();

					var retrievedUserValue = new List<PlayFab.ClientModels.UserDataRecord>(result.Data.Values);

					// Each record is wrapped, as the record readers expect; one entry per key.
					WeltaLin.ClientModels.UserDataRecord[] wrappedValues = new WeltaLin.ClientModels.UserDataRecord[retrievedUserValue.Count];

					for(int i = 0; i < retrievedUserValue.Count; i++)
					{
						wrappedValues[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord>();
						wrappedValues[i].userDataRecord = retrievedUserValue[i];
					}
					Data_Values.Values = wrappedValues;

					// The version is converted to fit the FsmInt; Convert.ToInt32 throws
					// OverflowException for a value above int.MaxValue (2147483647).
					dataVersion.Value = Convert.ToInt32(result.DataVersion);

					if(log)
					{
						Debug.Log("PVUELog - Getting Character Read Only Data was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged regardless of the log flag; the output variables keep their earlier
					// values on this path.
					Debug.Log("PVUELog - There was an error Getting Character Read Only Data (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GetCharacterReadOnlyData
		}
	}
}
