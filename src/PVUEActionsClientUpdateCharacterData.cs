/*
 * Writes custom key-value data for one character through the PlayFab client API. It pairs
 * Data_Keys with Data_Values by index into a dictionary, gathers KeysToRemove into a list and
 * sends both with a permission level. Reset sets that permission to Private. On success the new
 * data version is stored and Finish is called. On failure the error is logged, its text stored and
 * errorEvent fired.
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
	[Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
	public class PVUEActionsClientUpdateCharacterData : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip ("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[ArrayEditor(VariableType.String)]
		[Tooltip ("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;

		[ArrayEditor(VariableType.String)]
		[Tooltip ("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;

		[ArrayEditor(VariableType.String)]
		[Tooltip ("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		public FsmArray KeysToRemove;

		/// <summary>
		/// A plain enum field rather than an FSM variable, so its value is fixed per action in the
		/// inspector and applies to every key written.
		/// </summary>
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;

		[ActionSection ("Response Properties")]

		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;



		public override void Reset()
		{
			permission = UserDataPermission.Private;
		}


		public override void OnEnter()
		{
			// Convert data into required format
			Dictionary<string, string> userData = new Dictionary<string, string>();

			// Data_Values needs at least as many items as Data_Keys, or the indexing throws, and
			// extra values are ignored. Keys [hp, name] with values [10, Bob] give {hp:10,
			// name:Bob}, while a repeated key makes Dictionary.Add throw ArgumentException before
			// any request is sent.
			for(int j = 0; j < (Data_Keys.Values).Length; j++)
			{
				userData.Add((string)Data_Keys.Values[j], (string)Data_Values.Values[j]);
			}

			// An empty list, not null, is sent when there is nothing to remove.
			List<string> removeKeys = new List<string>();

			// Collect the keys to remove
			for(int k = 0; k < (KeysToRemove.Values).Length; k++)
			{
				removeKeys.Add((string)KeysToRemove.Values[k]);
			}

			// Request information to be set
			var request = new UpdateCharacterDataRequest
			{
				CharacterId = characterID.Value,
				Data = userData,
				KeysToRemove = removeKeys,
				Permission = permission
			};

			PlayFabClientAPI.UpdateCharacterData(request, result =>
			{
				// The reply's version is converted to fit the FsmInt; Convert.ToInt32 throws
				// OverflowException above int.MaxValue (2147483647).
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				if(log)
				{
					Debug.Log("PVUELog - Updating Character Data was successful (Client)!");
				}

				Finish();
			}, errorCall =>
			{
				// Logged regardless of the log flag; dataVersion keeps its earlier value on
				// failure.
				Debug.Log("PVUELog - There was an error Updating Character Data (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});// END OF UpdateCharacterData
		}
	}
}
