/*
 * Requests a page of the character leaderboard for one statistic from the PlayFab client API. It
 * copies each returned entry into leaderBoard as a ScriptableObject wrapper. The start position,
 * page size and optional character type are read from the FSM variables in OnEnter and sent
 * unchanged. On success the callback fills the array, logs if asked and calls Finish. On failure
 * it always logs, stores the error text and fires errorEvent instead of finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip ("Retrieves a list of ranked characters for the given statistic, starting from the indicated point in the leaderboard.")]
	public class PVUEActionsClientGetCharacterLeaderboard : FsmStateAction
	{		
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip ("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip("First entry in the leaderboard to be retrieved.")]
		public FsmInt startPosition;

		[Tooltip ("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;

		[Tooltip ("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;

		[ActionSection ("Response Properties")]

		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof (WeltaLin.ClientModels.CharacterLeaderboardEntry))]
		[Tooltip ("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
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
			// Data to start from and how many
			int startPosition = this.startPosition.Value;
			// This class sets no Reset default for maxResultsCount, unlike the around-character
			// action, so whatever the inspector holds is sent.
			int resultNumber = maxResultsCount.Value;

			string characterType = this.characterType.Value;

			var request = new GetCharacterLeaderboardRequest
			{
				StatisticName = statisticName.Value,
				StartPosition = startPosition,
				MaxResultsCount = resultNumber,
				CharacterType = characterType
			};

			PlayFabClientAPI.GetCharacterLeaderboard(request, result =>
				{
					// One wrapper is made per entry in the order the server returned them, so
					// leaderBoard index 0 is the first returned entry; an empty page gives an
					// empty array.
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
						Debug.Log("PVUELog - Getting Character Leaderboard was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// The error is logged even when log is off, and Finish is not called on this
					// path.
					Debug.Log("PVUELog - There was an error Getting Character Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);
				});// END OF GetCharacterLeaderboard
		}
	}
}
