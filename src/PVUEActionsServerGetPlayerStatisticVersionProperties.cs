/*
 * Unpacks one stored player statistic version record into separate PlayMaker variables: the
 * statistic name, the version number, four activation and deactivation times, the archive status
 * and the archive download URL. OnEnter unwraps the FsmObject into the imported
 * PlayerStatisticVersion wrapper and casts its inner value to the PlayFab server model. It then
 * copies each field, turning the times and the status into text because those outputs are
 * FsmString variables. The action finishes in the same frame it starts.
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
	[Tooltip ("Retrieves the Player Statistic Version.")]
	public class PVUEActionsServerGetPlayerStatisticVersionProperties : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]

		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Stored properties of Player Statistic Version Info.")]
		[ObjectType (typeof(PlayerStatisticVersion))]
		public FsmObject playerStatistic;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Name of the statistic when the version became active. (Read Only)")]
		public FsmString statisticName;
		
		[Tooltip ("Version of the statistic. (Read Only)")]
		public FsmInt version;
		
		[Tooltip ("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledActivationTime;
		
		[Tooltip ("Time when the statistic version became active. (Read Only)")]
		public FsmString activationTime;
		
		[Tooltip ("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledDeactivationTime;
		
		[Tooltip ("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
		public FsmString deactivationTime;
		
		[Tooltip ("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
		public FsmString archiveStatus;
		
		[Tooltip ("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
		public FsmString archiveDownloadURL;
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
			// The variable must hold the wrapper type from the imported namespace; as gives null
			// for any other object.
			PlayerStatisticVersion psvClass = (playerStatistic.Value as PlayerStatisticVersion);
			
			var p = (PlayFab.ServerModels.PlayerStatisticVersion)psvClass.playerStatisticVersion;
			
			//Response
			statisticName.Value = p.StatisticName;
			// Convert.ToInt32 narrows the version into the int an FsmInt stores; a version above
			// int.MaxValue throws OverflowException.
			version.Value = System.Convert.ToInt32(p.Version);
			// Each time is turned into text with ToString, so its format follows the current
			// culture of the machine running the game. Any action that parses these strings must
			// use the same culture.
			scheduledActivationTime.Value = p.ScheduledActivationTime.ToString();
			activationTime.Value = p.ActivationTime.ToString();
			scheduledDeactivationTime.Value = p.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = p.DeactivationTime.ToString();
			archiveStatus.Value = p.Status.ToString();
			archiveDownloadURL.Value = p.ArchiveDownloadUrl;
			
			Finish ();
		}
	}
}
