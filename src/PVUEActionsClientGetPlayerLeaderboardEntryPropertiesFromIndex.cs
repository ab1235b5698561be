/*
 * Reads one item from an FSM array filled by the leaderboard actions and spreads its PlayFab entry
 * across separate FSM variables. OnEnter does the whole lookup synchronously and finishes in the
 * same frame, so no event is fired. The wrapper object itself is also stored, so later actions can
 * pass it along without going back to the array.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	#region Category
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	#endregion
	#region Tooltip
	[Tooltip("Retrieves the Player Leaderboard Entry properties using given index.")]
	#endregion
	#region Action
	public class PVUEActionsClientGetPlayerLeaderboardEntryPropertiesFromIndex : FsmStateAction
	{
		#region 0. Custom Variable(s)
		#endregion
		#region 1. Response Properties
		#region 1.2 Response Stores
		#region Required
		[ActionSection("Request Properties")]
		#region FsmArray
		[RequiredField()]
		[UIHint(UIHint.Variable)]
		[Tooltip("Ordered list of leaderboard entries.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry), "", 0, 0, 65536)]
		public FsmArray leaderboard;
		#endregion
		#region Index
		/// <summary>
		/// Zero-based. It must fall inside the array, e.g. 0 to 9 for a ten-entry array.
		/// </summary>
		[Tooltip("The index of the item requested from the Cart Items.")]
		public FsmInt index;
		#endregion
		#endregion
		#region Response Stores
		#region 1.2.1.1 Miscellaneous
		[ActionSection("Response Properties")]
		
		#region PlayFabId
		[Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
		public FsmString playfabID;
		#endregion
		#region DisplayName
		[Tooltip("Title-specific display name of the user for this leaderboard entry. (Read Only)")]
		public FsmString displayName;
		#endregion
		#region StatValue
		[Tooltip("Specific value of the user's statistic. (Read Only)")]
		public FsmInt statValue;
		#endregion
		#region Position
		[Tooltip("User's overall position in the leaderboard. (Read Only)")]
		
		public FsmInt position;
		#endregion
		#endregion
		#region 1.2.1.2 Store
		#region UnityEngine.ScriptableObject
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry))]
		[Tooltip("Store the current Cart Item Info.")]
		public FsmObject storeLeaderboard;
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
		#endregion
		#endregion
		#region OnEnter
		public override void OnEnter()
		{
			// The array is read as object[] and the chosen item is cast back to the wrapper type.
			// The item must be a wrapper with playerLeaderboardEntry set, because the next lines
			// read through it without a check.
			WeltaLin.ClientModels.PlayerLeaderboardEntry playerLeaderboardEntry = ((object[])leaderboard.Values)[index.Value] as WeltaLin.ClientModels.PlayerLeaderboardEntry;
			// All four output values come from this single PlayFab entry.
			PlayFab.ClientModels.PlayerLeaderboardEntry entry = playerLeaderboardEntry.playerLeaderboardEntry;
			playfabID.Value = entry.PlayFabId;
			displayName.Value = entry.DisplayName;
			statValue.Value = entry.StatValue;
			position.Value = entry.Position;
			// Stores a reference to the same wrapper object held in the array, not a copy of it.
			storeLeaderboard.Value = playerLeaderboardEntry;
			// Finishing here, with no callback to wait for, lets the state move on as soon as the
			// outputs are written.
			Finish();
		}
		#endregion
	}
	#endregion
}
