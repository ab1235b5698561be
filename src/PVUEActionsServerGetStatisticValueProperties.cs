/*
 * Copies the name, value and version of one stored statistic value into separate PlayMaker
 * variables. OnEnter unwraps the FsmObject into the imported StatisticValue wrapper and casts its
 * inner value to the PlayFab server model. It then writes the three outputs and finishes in the
 * same frame.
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
	public class PVUEActionsServerGetStatisticValueProperties : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]
		
		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Stored properties of Statistic Value.")]
		[ObjectType (typeof(StatisticValue))]
		public FsmObject statistic;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Unique name of the statistic. (Read Only)")]
		public FsmString statisticName;
		
		[Tooltip ("Statistic value for the player. (Read Only)")]
		public FsmInt value;
		
		[Tooltip ("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. (Read Only)")]
		public FsmInt version;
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
			// The variable must hold the imported wrapper type; as gives null for any other
			// object.
			StatisticValue svClass = (statistic.Value as StatisticValue);
			
			var p = (PlayFab.ServerModels.StatisticValue)svClass.statisticValue;
			
			//Response
			statisticName.Value = p.StatisticName;
			// Convert.ToInt32 fits both numbers into the int an FsmInt holds; a number outside the
			// int range throws OverflowException.
			value.Value = System.Convert.ToInt32 (p.Value);
			version.Value = System.Convert.ToInt32 (p.Version);
				
			Finish ();
		}
	}
}
