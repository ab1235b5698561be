// Stand-in for ClientModels.PlayerStatisticVersion of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ClientModels
{
    public class PlayerStatisticVersion
    {
        public DateTime? ActivationTime;
        public string ArchiveDownloadUrl;
        public DateTime? DeactivationTime;
        public DateTime? ScheduledActivationTime;
        public DateTime? ScheduledDeactivationTime;
        public string StatisticName;
        public string Status;
        public uint? Version;
    }
}
