/*
 * Retrieves, for one statistic, the leaderboard entries of the calling player's characters through
 * the PlayFab client API; the request names no player. It stores each entry in leaderBoard as a
 * ScriptableObject wrapper. Only the statistic name and a maximum count are sent. On success the
 * array is filled, a message is optionally logged and Finish is called. On failure the error is
 * logged, its text stored and errorEvent fired without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip ("Retrieves a list of all of the user's characters for the given statistic.")]
	public class PVUEActionsClientGetLeaderboardForUserCharacters : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip ("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip ("Maximum number of entries to retrieve.")]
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



		public override void OnEnter()
		{
			var request = new GetLeaderboardForUsersCharactersRequest
			{
				StatisticName = statisticName.Value,
				MaxResultsCount = maxResultsCount.Value
			};

			PlayFabClientAPI.GetLeaderboardForUserCharacters(request, result =>
				{
					// Sized from the reply and filled in the server's order, so a player with
					// fewer characters than maxResultsCount gets a shorter array.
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
						Debug.Log("PVUELog - Getting Leader For User Characters was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged regardless of the log flag; leaderBoard is not touched when the call
					// fails.
					Debug.Log("PVUELog - There was an error Getting Leader For User Characters (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GetLeaderboardForUserCharacters
		}
	}
}
