/*
 * Asks the PlayFab client API for the leaderboard slice around one character for a statistic,
 * optionally filtered by character type. It copies each entry into leaderBoard as a
 * ScriptableObject wrapper. Reset gives maxResultsCount a default of 10 whenever the action is
 * added or reset in the editor. On success the callback fills the array and calls Finish. On
 * failure it logs, stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, centered on the requested Character ID.")]
	public class PVUEActionsClientGetLeaderboardAroundCharacter : FsmStateAction
	{		
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip ("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character on which to center the leaderboard.")]
		public FsmString characterID;

		[Tooltip ("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;

		[Tooltip ("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;

		[ActionSection ("Response Properties")]

		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof (WeltaLin.ClientModels.CharacterLeaderboardEntry))]
		[Tooltip ("Ordered list of leaderboard entries. (Read Only)")]
		public FsmArray leaderBoard;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;



		public override void Reset()
		{
			// The int converts implicitly to a new FsmInt, so this also drops any variable the
			// field was bound to.
			maxResultsCount = 10;
		}


		public override void OnEnter()
		{
			// All four values are read once here, so changing the variables while waiting for the
			// reply does not alter this request.
			var request = new GetLeaderboardAroundCharacterRequest
			{
				StatisticName = statisticName.Value,
				CharacterId = characterID.Value,
				CharacterType = characterType.Value,
				MaxResultsCount = maxResultsCount.Value
			};

			PlayFabClientAPI.GetLeaderboardAroundCharacter(request, result =>
				{
					// Sized from the reply, so fewer entries than maxResultsCount give a shorter
					// array, and an empty leaderboard gives an empty one.
					WeltaLin.ClientModels.CharacterLeaderboardEntry[] playersData = new WeltaLin.ClientModels.CharacterLeaderboardEntry[result.Leaderboard.Count];

					for(int i = 0; i < result.Leaderboard.Count; i++)
					{
						// A ScriptableObject wrapper is needed because the FsmArray's element type
						// is CharacterLeaderboardEntry from WeltaLin.ClientModels.
						playersData[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterLeaderboardEntry>();
						playersData[i].characterLeaderboardEntry = result.Leaderboard[i];
					}

					leaderBoard.Values = playersData;

					// Debug that the link was successful.
					if(log)
					{
						Debug.Log("PVUELog - Getting Leader Around Character was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged even when log is off; leaderBoard keeps its previous contents on this
					// path.
					Debug.Log("PVUELog - There was an error Getting Leader Around Character (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GetLeaderboardAroundCharacter
		}
	}
}
