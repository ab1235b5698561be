// Stand-in for ClientModels.PlayerProfileViewConstraints of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class PlayerProfileViewConstraints
    {
        public bool ShowAvatarUrl;
        public bool ShowBannedUntil;
        public bool ShowCampaignAttributions;
        public bool ShowCreated;
        public bool ShowDisplayName;
        public bool ShowLastLogin;
        public bool ShowLinkedAccounts;
        public bool ShowLocations;
        public bool ShowMemberships;
        public bool ShowOrigination;
        public bool ShowPushNotificationRegistrations;
        public bool ShowStatistics;
        public bool ShowTags;
        public bool ShowTotalValueToDateInUsd;
        public bool ShowValuesToDate;
    }
}
