/*
 * Asks PlayFab for the friend leaderboard around one player, or around the logged-in user when no
 * id is given, and stores the ranked entries in an FSM array as wrapper ScriptableObjects. OnEnter
 * builds the request from the inspector values and starts the asynchronous call. The success
 * callback fills the array and finishes the action. The error callback logs the failure, stores
 * the message and fires errorEvent without finishing. Only here is a result count of zero treated
 * as unset.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Retrieves a list of ranked friends of the current player for the given statistic, centered on the requested PlayFab user. If PlayFabId is empty or null will return currently logged in user.")]
	#endregion
	#region Action
	public class PVUEActionsClientGetFriendLeaderboardAroundPlayer : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Request
		#region 1.1 Request Properties
		#region Required
		[ActionSection("Request Properties")]
		#region StatisticName
		[RequiredField()]
		[Tooltip("Statistic used to rank friends for this leaderboard.")]
		public FsmString statisticName;
		#endregion
		#endregion
		#region Non-Required
		#region MaxResultsCount
		/// <summary>
		/// Both 0 and None mean "not set": in either case the request carries null instead of a
		/// count.
		/// </summary>
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		#endregion
		#region PlayFabId
		/// <summary>
		/// The value is passed through unchanged, and this action makes no empty-string check of
		/// its own.
		/// </summary>
		[Tooltip("PlayFab unique identifier of the user to center the leaderboard around. If null will center on the logged in user.")]
		public FsmString playfabID;
		#endregion
		#region IncludeSteamFriends
		[Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
		public bool includeSteamFriends = true;
		#endregion
		#region IncludeFacebookFriends
		[Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
		public bool includeFacebookFriends = true;
		#endregion
		#endregion
		#endregion
		#region 1.2 Response Properties
		#region 1.2.1 Response Stores
		#region leaderBoard
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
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
		#region OnEnter
		/// <summary>
		/// MaxResultsCount is null when the variable is None or 0, and the plain value otherwise.
		/// For example, 0 becomes null and 25 stays 25, so leaving the field at 0 lets the service
		/// choose the count.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			PlayFab.ClientModels.GetFriendLeaderboardAroundPlayerRequest req = new PlayFab.ClientModels.GetFriendLeaderboardAroundPlayerRequest
			{
				StatisticName = statisticName.Value,
				MaxResultsCount = (maxResultsCount.IsNone || maxResultsCount.Value == 0) ? (int?)null : maxResultsCount.Value,
				PlayFabId = playfabID.Value,
				IncludeSteamFriends = includeSteamFriends,
				IncludeFacebookFriends = includeFacebookFriends
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.GetFriendLeaderboardAroundPlayer(req, result => 
				{
					//Save Result Variable(s)
					WeltaLin.ClientModels.PlayerLeaderboardEntry[] leaderboard = new WeltaLin.ClientModels.PlayerLeaderboardEntry[result.Leaderboard.Count];
					// Wraps each returned entry in the response's order, so array index i
					// corresponds to the i-th entry received.
					for (int i = 0; i < result.Leaderboard.Count; i++)
					{
						leaderboard[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PlayerLeaderboardEntry>();
						leaderboard[i].playerLeaderboardEntry = result.Leaderboard[i];
					}
					// Replacing Values discards whatever the array held before this call.
					leaderBoard.Values = leaderboard;

					if (log) 
					{ 
						Debug.Log("PVUELog - Getting Leaderboard Around Player was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Logged unconditionally, unlike the success message, which depends on log.
					Debug.Log("PVUELog - There was an error Getting Leaderboard Around Player (Client)! The error is: '" + errorCall.Error + "'!");
					// The error is stored before errorEvent is sent, so the next state can read
					// it.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
