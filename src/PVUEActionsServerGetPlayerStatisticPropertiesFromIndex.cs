/*
 * Reads one player statistic from a PlayMaker array by position and copies its ID, name, value and
 * version into separate variables. It also stores the chosen wrapper in an object variable, so
 * later actions can pass that single statistic on without indexing again. All of the work happens
 * in OnEnter, which ends with Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PlayFab Actions.
	/// </summary>
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip ("Retrieves the Player Statistic properties.")]
	public class PVUEActionsServerGetPlayerStatisticPropertiesFromIndex : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]
		
		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Array of Player Statistics.")]
		[ArrayEditor (typeof(PlayerStatistic), "", 0, 0, 65536)]
		public FsmArray playerStatistics;
	
		[Tooltip ("The index of the value in the array.")]
		public FsmInt index;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Statistic ID. (Read Only)")]
		public FsmString statisticID;
		
		[Tooltip ("Statistic version (0 if not a versioned statistic). (Read Only)")]
		public FsmInt statisticVersion;
		
		[Tooltip ("Current statistic value. (Read Only)")]
		public FsmInt statisticValue;
		
		[Tooltip ("Statistic name. (Read Only)")]
		public FsmString statisticName;

		[UIHint (UIHint.Variable)]
		[Tooltip ("Store the current Player Statistic properties.")]
		[ObjectType (typeof(PlayerStatistic))]
		public FsmObject storeStatistic;
		#endregion
		
		#region Miscellaneous Properties
		[ActionSection ("Miscellaneous Properties")]
		
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		
		public override void OnEnter ()
		{
			// index must lie from 0 to the array length minus one, or the lookup throws
			// IndexOutOfRangeException; a three-element array accepts 0, 1 and 2. The element must
			// be a wrapper of the imported PlayerStatistic type, since as gives null otherwise.
			PlayerStatistic psClass = ((object[])playerStatistics.Values)[index.Value] as PlayerStatistic;
			
			var p = (PlayFab.ServerModels.PlayerStatistic)psClass.playerStatistic;
			
			//Response
			statisticID.Value = p.Id;
			statisticName.Value = p.Name;
			statisticValue.Value = System.Convert.ToInt32(p.StatisticValue);
			statisticVersion.Value = System.Convert.ToInt32(p.StatisticVersion);
			
			// The wrapper, not the PlayFab model, is stored here. This matches the ObjectType on
			// storeStatistic, so the non-indexed properties action can read the value later.
			storeStatistic.Value = psClass;
			
			Finish ();
		}
	}
}
