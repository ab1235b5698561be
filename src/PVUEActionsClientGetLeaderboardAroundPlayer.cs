/*
 * Asks PlayFab for the global leaderboard around a player and stores the entries in an FSM array
 * as wrapper ScriptableObjects. OnEnter first unwraps the optional profile-constraints object,
 * then sends the id, statistic, count, constraints and version, and the state waits for a
 * callback. Success fills the array and finishes the action. Failure logs the error, stores it and
 * fires errorEvent without finishing. Reset gives the count a starting value of 10, and this is
 * its only state besides the inspector fields.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	#endregion
	#region Tooltip
	[Tooltip("Retrieves a list of ranked users for the given statistic, centered on the requested player. If PlayFabId is empty or null will return currently logged in user.")]
	#endregion
	#region Action
	public class PVUEActionsClientGetLeaderboardAroundPlayer : FsmStateAction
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
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		#endregion
		#region PlayFabId
		[Tooltip("PlayFab unique identifier of the user to center the leaderboard around. If null will center on the logged in user.")]
		public FsmString playfabID;
		#endregion
		#region ProfileConstraints
		/// <summary>
		/// Expects a wrapper whose playerProfileViewConstraints field holds the PlayFab
		/// constraints. An empty variable, or an object of any other type, results in no
		/// constraints being sent.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.PlayerProfileViewConstraints))]
		[Tooltip("If non-null, this determines which properties of the resulting player profiles to return. For API calls from the client, only the allowed client profile properties for the title may be requested. These allowed properties are configured in the Game Manager 'Client Profile Options' tab in the 'Settings' section.")]
		public FsmObject profileContraints;
		#endregion
		#region Version
		/// <summary>
		/// When this is None the request carries no version at all. Any set value, including 0, is
		/// sent as that version.
		/// </summary>
		[Tooltip("The version of the leaderboard to get.")]
		public FsmInt version;
		#endregion
		#endregion
		#endregion
		#region 1.2 Response Properties
		#region 1.2.1 Response Stores
		#region leaderBoard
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
		public override void Reset()
		{
			// The implicit int conversion replaces the field with a new FsmInt holding 10, which
			// drops any variable binding.
			maxResultsCount = 10;
		}
		#endregion
		#region OnEnter
		/// <summary>
		/// Version tracing: with version left as None the request's Version is null, and with
		/// version set to 3 it is 3.
		/// </summary>
		public override void OnEnter()
		{
			//Save Request Variable(s)
			WeltaLin.ClientModels.PlayerProfileViewConstraints constraints = profileContraints.Value as WeltaLin.ClientModels.PlayerProfileViewConstraints;
			// The as-cast above yields null for an empty variable or a wrong type, and this check
			// turns that into a null ProfileConstraints instead of reading a field through a null
			// reference.
			PlayFab.ClientModels.PlayerProfileViewConstraints temp = constraints != null ? constraints.playerProfileViewConstraints : null;
			// The max count starts at its default of 10, and a version left as None is sent as null.
			PlayFab.ClientModels.GetLeaderboardAroundPlayerRequest req = new PlayFab.ClientModels.GetLeaderboardAroundPlayerRequest
			{
				PlayFabId = playfabID.Value,
				StatisticName = statisticName.Value,
				MaxResultsCount = maxResultsCount.Value,
				ProfileConstraints = temp,
				Version = version.IsNone ? (int?)null : version.Value
			};
			//=========================================================================
			//Request
			//=========================================================================
			PlayFab.PlayFabClientAPI.GetLeaderboardAroundPlayer(req, result => 
				{
					//Save Result Variable(s)
					WeltaLin.ClientModels.PlayerLeaderboardEntry[] leaderboard = new WeltaLin.ClientModels.PlayerLeaderboardEntry[result.Leaderboard.Count];
					// Wraps each entry in the response's order, so index i of the array is the
					// i-th entry returned.
					for (int i = 0; i < result.Leaderboard.Count; i++)
					{
						leaderboard[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PlayerLeaderboardEntry>();
						leaderboard[i].playerLeaderboardEntry = result.Leaderboard[i];
					}
					// Replaces the array wholesale, which discards entries from earlier runs.
					leaderBoard.Values = leaderboard;

					if (log) 
					{ 
						Debug.Log("PVUELog - Getting Leaderboard Around Player was successful (Client)!");
					} 
					//Finish
					Finish();
					              
				}, errorCall => 
				{ 
					// Error messages are logged whatever log is set to.
					Debug.Log("PVUELog - There was an error Getting Leaderboard Around Player (Client)! The error is: '" + errorCall.Error + "'!");
					// Written before the event, so the state reached through errorEvent sees the
					// message.
					error.Value = errorCall.Error.ToString();
					//Fire Call
					Fsm.Event(errorEvent);
				});
		}
		#endregion
	}
	#endregion
}
