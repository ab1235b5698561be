/*
 * Picks one PlayerStatisticVersion wrapper out of an FsmArray by index and copies the PlayFab
 * statistic version inside it into FSM variables. These are the name, the version number, the four
 * activation and deactivation times as text, the archive status as text, and the archive download
 * address. OnEnter does this in one pass and finishes on the same frame. No event is sent, and the
 * array and index are not checked before the lookup.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Version.")]
    public class PVUEActionsClientGetPlayerStatisticVersionProperties : FsmStateAction
    {
        //==================================================
        //Request Properties
        //==================================================
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PlayerStatisticVersion))]
        [Tooltip("Array of Player Statistic Versions.")]
        public FsmArray playerStatistics;

        /// <summary>
        /// Zero-based. It must be less than the array length, so an array of two versions accepts
        /// only 0 and 1.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;
        //==================================================
        //Response Properties
        //==================================================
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
        //==================================================
        //Miscellaneous Properties
        //==================================================
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // With no array assigned or an index outside it, this lookup throws. An entry of
            // another type makes the cast give null, so the next line throws instead.
            PlayerStatisticVersion thePlayerStatisticVersion = playerStatistics.Values[index.Value] as PlayerStatisticVersion;
            PlayFab.ClientModels.PlayerStatisticVersion theGivenPlayerStatisticVersion = thePlayerStatisticVersion.playerStatisticVersion;

            statisticName.Value = theGivenPlayerStatisticVersion.StatisticName;
            // Convert.ToInt32 throws OverflowException when the version lies outside the int
            // range. Within that range it passes through unchanged, so version 4 is stored as 4.
            version.Value = System.Convert.ToInt32(theGivenPlayerStatisticVersion.Version);
            // The times are kept as the text that ToString produces. Any action that needs them as
            // times again has to parse that text back.
            scheduledActivationTime.Value = theGivenPlayerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = theGivenPlayerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = theGivenPlayerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = theGivenPlayerStatisticVersion.DeactivationTime.ToString();
            // Status is stored as its ToString text too, so it can be compared as a string in
            // later states.
            archiveStatus.Value = theGivenPlayerStatisticVersion.Status.ToString();
            // The download address is copied as given and is not checked.
            archiveDownloadURL.Value = theGivenPlayerStatisticVersion.ArchiveDownloadUrl;
            Finish();
        }
    }
}
