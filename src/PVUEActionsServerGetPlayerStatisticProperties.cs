/*
 * Copies the fields of one stored player statistic into separate PlayMaker variables when the
 * state is entered. OnEnter unwraps the FsmObject into the imported wrapper type and casts its
 * inner value to the PlayFab server model. It then writes the ID, name, value and version, and
 * calls Finish in the same frame.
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
	public class PVUEActionsServerGetPlayerStatisticProperties : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]

		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Array of Player Statistics.")]
		[ObjectType (typeof(PlayerStatistic))]
		public FsmObject playerStatistic;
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
			// The unqualified PlayerStatistic is the wrapper from the imported namespace; the
			// PlayFab model with the same name is written out in full below. The variable must
			// hold such a wrapper, since as gives null for any other object.
			PlayerStatistic psClass = (playerStatistic.Value as PlayerStatistic);
			
			var p = (PlayFab.ServerModels.PlayerStatistic)psClass.playerStatistic;
			
			//Response
			statisticID.Value = p.Id;
			statisticName.Value = p.Name;
			// Convert.ToInt32 narrows the model's number into the int an FsmInt stores; a value
			// outside the int range throws OverflowException.
			statisticValue.Value = System.Convert.ToInt32(p.StatisticValue);
			statisticVersion.Value = System.Convert.ToInt32(p.StatisticVersion);
			
			Finish ();
		}
	}
}
