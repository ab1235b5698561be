/*
 * Picks one player statistic version record from a PlayMaker array by index. It spreads the
 * record's name, version, scheduled and actual activation and deactivation times, archive status
 * and archive URL across separate variables. The chosen wrapper is also written to
 * storeStatistics, so the single record can be handed to other actions without indexing the array
 * again. OnEnter does all the work and calls Finish at once.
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
	[Tooltip ("Retrieves the Player Statistic Version using the given index.")]
	public class PVUEActionsServerGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]

		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Array of Player Statistic Versions.")]
		[ArrayEditor (typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
		public FsmArray playerStatistics;
		
		[Tooltip ("The index of the value in the array.")]
		public FsmInt index;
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
		
		[UIHint (UIHint.Variable)]
		[Tooltip ("Store the current Player Statistic Version Info.")]
		[ObjectType (typeof(PlayerStatisticVersion))]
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
			// IndexOutOfRangeException; for a two-element array only 0 and 1 work. The element
			// must be the imported PlayerStatisticVersion wrapper, because as yields null for
			// anything else.
			PlayerStatisticVersion psvClass = ((object[])playerStatistics.Values)[index.Value] as PlayerStatisticVersion;
			
			var p = (PlayFab.ServerModels.PlayerStatisticVersion)psvClass.playerStatisticVersion;
			
			//Response
			statisticName.Value = p.StatisticName;
			// Convert.ToInt32 narrows the version to the int an FsmInt holds and throws
			// OverflowException above int.MaxValue.
			version.Value = System.Convert.ToInt32(p.Version);
			// ToString renders each time in the current culture, so the text can differ between
			// machines.
			scheduledActivationTime.Value = p.ScheduledActivationTime.ToString();
			activationTime.Value = p.ActivationTime.ToString();
			scheduledDeactivationTime.Value = p.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = p.DeactivationTime.ToString();
			archiveStatus.Value = p.Status.ToString();
			archiveDownloadURL.Value = p.ArchiveDownloadUrl;
			
			// The stored value is the wrapper, which matches the ObjectType on storeStatistics, so
			// the non-indexed version properties action can read it directly.
			storeStatistics.Value = (PlayerStatisticVersion)psvClass;
			
			Finish ();
		}
	}
}
