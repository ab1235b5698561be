/*
 * Asks PlayFab for a page of the global leaderboard for one statistic and stores the entries in an
 * FSM array as wrapper ScriptableObjects. Reset gives the result count a starting value of 10.
 * OnEnter sends the statistic name, start position and count, and the state then waits for one of
 * two callbacks. Success fills the array and finishes the action. Failure logs the error, stores
 * it and fires errorEvent instead of finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Retrieves a list of ranked users for the given statistic, starting from the indicated point in the leaderboard.")]
	#endregion
	#region Action
	public class PVUEActionsClientGetLeaderboard : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		[ActionSection("Request Properties")]
		#region StatisicName
		[RequiredField()]
		[Tooltip("Statistic used to rank friends for this leaderboard.")]
		public FsmString statisticName;
		#endregion
		#region StartPosition
		[RequiredField()]
		[Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
		public FsmInt startPosition;
		#endregion
		#endregion
		#region Non-Required
		#region MaxResultsCount
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		#endregion
		#endregion
		#endregion
		#region 1.2 Response Properties
		#region 1.2.1 Response Stores
		#region leaderBoard
		/// <summary>
		/// Each item receives a wrapper whose playerLeaderboardEntry field holds one PlayFab entry,
		/// in the order the response gave them.
		/// </summary>
		[ActionSection("Response Properties")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry), "", 0, 0, 65536)] 
		[Tooltip("Ordered list of leaderboard entries. (Read Only)")]
		public FsmArray leaderBoard;
		#endregion
		#endregion
		#endregion
		#region 1.3 Miscellaneous
		[ActionSection("Miscellaneous Properties")]
		#region Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#region errorEvent
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		#endregion
		#endregion
		#endregion
		#region Reset
		/// <summary>
		/// PlayMaker calls Reset when the action is added or reset in the editor. Only the result
		/// count gets a starting value here; every other field keeps whatever it already holds.
		/// </summary>
		public override void Reset()
		{
			// The int converts implicitly into a new FsmInt, so this replaces the field object
			// rather than setting its Value, and any variable binding on it is lost.
			maxResultsCount = 10;
		}
		#endregion
		#region OnEnter
		/// <summary>
		/// MaxResultsCount is sent as the variable's value directly, with no None or zero check, so
		/// with the Reset default a call asks for 10 entries.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.GetLeaderboardRequest req = new PlayFab.ClientModels.GetLeaderboardRequest
			{
				StatisticName = statisticName.Value,
				StartPosition = startPosition.Value,
				MaxResultsCount = maxResultsCount.Value
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.GetLeaderboard(req, result => 
				{
					//Save Result Variable(s)
					WeltaLin.ClientModels.PlayerLeaderboardEntry[] leaderboard = new WeltaLin.ClientModels.PlayerLeaderboardEntry[result.Leaderboard.Count];
					// One new wrapper per entry; an empty response leaves the array empty.
					for (int i = 0; i < result.Leaderboard.Count; i++)
					{
						leaderboard[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PlayerLeaderboardEntry>();
						leaderboard[i].playerLeaderboardEntry = result.Leaderboard[i];
					}
					// The previous contents of the array are replaced, not merged.
					leaderBoard.Values = leaderboard;

					if (log) 
					{ 
						Debug.Log("PVUELog - Getting Leaderboard was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Logged even when log is off.
					Debug.Log("PVUELog - There was an error Getting Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");
					// Stored before the event is fired, so whatever handles errorEvent can read
					// the message.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
