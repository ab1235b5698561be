/*
 * Selects one statistic value from a PlayMaker array by index and copies its name, value and
 * version into separate variables. It keeps the chosen wrapper in an object variable for later
 * actions. OnEnter does this in one pass and calls Finish straight away.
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
	[Tooltip ("Retrieves the Statistic Value properties.")]
	public class PVUEActionsServerGetStatisticValuePropertiesFromIndex : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]

		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Stored properties of Statistic Value.")]
		[ArrayEditor (typeof(StatisticValue), "", 0, 0, 65536)]
		public FsmArray statistics;
		
		[Tooltip ("The index of the value in the array.")]
		public FsmInt index;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Unique name of the statistic. (Read Only)")]
		public FsmString statisticName;
		
		[Tooltip ("Statistic value for the player. (Read Only)")]
		public FsmInt value;
		
		[Tooltip ("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. (Read Only)")]
		public FsmInt version;

		[UIHint (UIHint.Variable)]
		[Tooltip ("Store the current Statistic Value Info.")]
		[ObjectType (typeof(StatisticValue))]
		public FsmObject storeStatistics;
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
			// index must be from 0 to the array length minus one, or the lookup throws
			// IndexOutOfRangeException; an array of five accepts 0 to 4. The element must be the
			// imported StatisticValue wrapper, because as gives null for any other type.
			StatisticValue svClass = ((object[])statistics.Values)[index.Value] as StatisticValue;
			
			var p = (PlayFab.ServerModels.StatisticValue)svClass.statisticValue;
			
			//Response
			statisticName.Value = p.StatisticName;
			// Convert.ToInt32 throws OverflowException when a number does not fit in an int.
			value.Value = System.Convert.ToInt32 (p.Value);
			version.Value = System.Convert.ToInt32 (p.Version);
			
			storeStatistics.Value = (StatisticValue)svClass;
				
			Finish ();
		}
	}
}
