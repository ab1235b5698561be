// Stand-in for ServerModels.PlayerStatisticVersion of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ServerModels
{
    public class PlayerStatisticVersion
    {
        public DateTime ActivationTime;
        public string ArchiveDownloadUrl;
        public DateTime? DeactivationTime;
        public DateTime? ScheduledActivationTime;
        public DateTime? ScheduledDeactivationTime;
        public string StatisticName;
        public StatisticVersionArchivalStatus Status;
        public uint Version;
    }
}
