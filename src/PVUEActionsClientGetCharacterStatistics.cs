/*
 * Reads a character's statistics through the PlayFab client API and writes them into two
 * index-aligned arrays: statistic names and their integer values. The request carries only the
 * character ID. On success the arrays are filled and Finish is called. On failure the error is
 * logged, its text stored and errorEvent fired.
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
	[Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsClientGetCharacterStatistics : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[ActionSection("Response Properties")]

		[ArrayEditor(VariableType.String)]
		[Tooltip ("User specific data for this title. Key of Key-Value Pair (Read Only)")]
		public FsmArray CharacterStatistics_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip ("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		public FsmArray CharacterStatistics_Value;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;



		public override void OnEnter()
		{
			var request = new GetCharacterStatisticsRequest
			{
				CharacterId = characterID.Value
			};

			PlayFabClientAPI.GetCharacterStatistics(request, result =>
				{
					// Keys and Values of the same dictionary enumerate in matching order, so
					// CharacterStatistics_Keys[i] names the value at CharacterStatistics_Value[i].
					var retrievedUserKeys = new List<string>(result.CharacterStatistics.Keys);
					CharacterStatistics_Keys.Values = retrievedUserKeys.ToArray();

					var retrievedUserValue = new List<int>(result.CharacterStatistics.Values);

					// A fresh object array is filled with boxed ints because the Int array
					// variable stores its items as objects; a character with no statistics gets
					// two empty arrays.
					CharacterStatistics_Value.Values = new object[retrievedUserValue.Count];

					for(int i = 0; i < retrievedUserValue.Count; i++)
					{
						CharacterStatistics_Value.Values[i] = retrievedUserValue[i];
					}

					if(log)
					{
						Debug.Log("PVUELog - Getting Character Statistics was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged whether or not log is on, and the action is left unfinished while
					// errorEvent moves the FSM on.
					Debug.Log("PVUELog - There was an error Getting Character Statistics (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GetCharacterStatistics
		}
	}
}
