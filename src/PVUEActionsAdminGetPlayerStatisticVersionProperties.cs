/*
 * Unwraps a single player statistic version held in an object variable and spreads its fields over
 * string and int variables. These are the name, the version number, four activation and
 * deactivation times, the archive status and the archive download address. No index is used: the
 * one object is read, every output is overwritten, and Finish ends the action. The times and the
 * status are turned into text, so a later action that needs them as values must parse them back.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version properties.")]
	public class PVUEActionsAdminGetPlayerStatisticVersionProperties : FsmStateAction
	{
        /// <summary>
        /// Expects an object variable holding a PlayerStatisticVersion wrapper rather than an
        /// array, despite the tooltip.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Player Statistic Versions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticVersion))]
        public FsmObject playerStatistic;

        [ActionSection("Response Properties")]
        [Tooltip("Name of the statistic when the version became active. (Read Only)")]
        public FsmString statisticName;
        [Tooltip("Version of the statistic. (Read Only)")]
        public FsmInt version;
        [Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledActivationTime;
        [Tooltip("Time when the statistic version became active. (Read Only)")]
        public FsmString activationTime;
        [Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledDeactivationTime;
        [Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
        public FsmString deactivationTime;
        [Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
        public FsmString archiveStatus;
        [Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
        public FsmString archiveDownloadURL;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast yields null if the variable is empty or holds another type, and the next
            // line then throws NullReferenceException.
            PlayerStatisticVersion _Results = playerStatistic.Value as PlayerStatisticVersion;
            // The wrapper's playerStatisticVersion field carries the admin model that all outputs
            // come from.
            PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion = _Results.playerStatisticVersion;
            statisticName.Value = playerStatisticVersion.StatisticName;
            // FsmInt holds a 32-bit int, so Convert.ToInt32 throws OverflowException for a version
            // above 2,147,483,647, and the outputs after this line keep their old values.
            version.Value = System.Convert.ToInt32(playerStatisticVersion.Version);
            // Each time is turned into text with its own ToString, so the string follows that
            // type's default format rather than a fixed layout.
            scheduledActivationTime.Value = playerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = playerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = playerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = playerStatisticVersion.DeactivationTime.ToString();
            // Status is stored as its ToString text, not as a number.
            archiveStatus.Value = playerStatisticVersion.Status.ToString();
            archiveDownloadURL.Value = playerStatisticVersion.ArchiveDownloadUrl;
            Finish();
        }
	}
}
