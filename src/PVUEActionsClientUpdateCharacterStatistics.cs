/*
 * Sends new integer values for a character's statistics through the PlayFab client API, building a
 * name-to-value dictionary from two parallel arrays. Apart from the error text, nothing is written
 * back to FSM variables. A failure logs the error, stores its text and fires errorEvent without
 * finishing.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Updates the values of the specified title-specific statistics for the specific character. By default, clients are not permitted to update statistics. Developers may override this setting in the Game Manager > Settings > API Features.")]
	public class PVUEActionsClientUpdateCharacterStatistics : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		
		[ArrayEditor(VariableType.String)]
		[Tooltip ("Statistics to be updated with the provided values. Key of Key-Value Pair (Read Only)")]
		public FsmArray CharacterStatistics_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip ("Statistics to be updated with the provided values. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		public FsmArray CharacterStatistics_Value;
			

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		/// <summary>
		/// CharacterStatistics_Keys and CharacterStatistics_Value are paired by index. On success
		/// only the log and Finish run; no response values are copied into variables.
		/// </summary>
		public override void OnEnter()
		{
			var statistics = new System.Collections.Generic.Dictionary<string, int>();
			// The count comes from the key array, so the value array needs at least as many items.
			// Keys [kills, deaths] with values [12, 3] give {kills:12, deaths:3}, while a repeated
			// name makes Dictionary.Add throw ArgumentException before anything is sent.
			for(int i = 0; i < CharacterStatistics_Keys.Values.Length; i++)
			{
				statistics.Add((string)CharacterStatistics_Keys.Values[i], Convert.ToInt32(CharacterStatistics_Value.Values[i]));
			}

			var request = new UpdateCharacterStatisticsRequest
			{
				CharacterId = characterID.Value,
				CharacterStatistics = statistics
			};

			PlayFabClientAPI.UpdateCharacterStatistics(request, result =>
				{
					if(log)
					{
						Debug.Log("PVUELog - Updating Character Statistics was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged even when log is off, unlike the success message.
					Debug.Log("PVUELog - There was an error Updating Character Statistics (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF UpdateCharacterStatistics
		}
	}
}
