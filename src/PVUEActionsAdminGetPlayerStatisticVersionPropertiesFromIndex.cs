/*
 * Picks one player statistic version out of an array variable by position and copies its fields
 * into separate variables, converting them in the same way as the single-object action in this
 * set. It also stores the selected wrapper, so later states can reuse the chosen version without
 * the index. Everything runs in OnEnter, which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version properties using the given index.")]
	public class PVUEActionsAdminGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// The array must hold PlayerStatisticVersion wrappers, and index selects one of them.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Player Statistic Versions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticVersion), "", 0, 0, 65536)]
        public FsmArray playerStatistics;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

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
        [Tooltip("Store the current Player Statistic Version Info.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticVersion))]
        public FsmObject storeStatistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The valid range is 0 to length minus 1: with three elements, 0, 1 and 2 work, while
            // 3 or -1 throws IndexOutOfRangeException before any output is written. An element of
            // the wrong type turns into null here and throws on the next line.
            PlayerStatisticVersion getPlayerStatistic = playerStatistics.Values[index.Value] as PlayerStatisticVersion;
            PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion = getPlayerStatistic.playerStatisticVersion;
            statisticName.Value = playerStatisticVersion.StatisticName;
            // Convert.ToInt32 throws OverflowException when the version exceeds 2,147,483,647. By
            // then the name has already been written, but the later outputs have not.
            version.Value = System.Convert.ToInt32(playerStatisticVersion.Version);
            // Times are formatted by their own ToString, so the text depends on that type's
            // default format.
            scheduledActivationTime.Value = playerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = playerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = playerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = playerStatisticVersion.DeactivationTime.ToString();
            // Status is copied as its ToString text.
            archiveStatus.Value = playerStatisticVersion.Status.ToString();
            archiveDownloadURL.Value = playerStatisticVersion.ArchiveDownloadUrl;
            // The wrapper is written last, after every field copy succeeds, so a throw above
            // leaves the previously stored object unchanged even though some outputs may already
            // hold new values.
            storeStatistics.Value = getPlayerStatistic;
            Finish();
        }
	}
}
