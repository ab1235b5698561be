// Stand-in for ServerModels.PlayerProfile of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class PlayerProfile
    {
        public List<AdCampaignAttribution> AdCampaignAttributions;
        public DateTime? BannedUntil;
        public DateTime? Created;
        public string DisplayName;
        public DateTime? LastLogin;
        public List<PlayerLinkedAccount> LinkedAccounts;
        public UserOrigination Origination;
        public string PlayerId;
        public List<PlayerStatistic> PlayerStatistics;
        public string PublisherId;
        public List<PushNotificationRegistration> PushNotificationRegistrations;
        public Dictionary<string, int> Statistics;
        public List<string> Tags;
        public string TitleId;
        public uint? TotalValueToDateInUSD;
        public Dictionary<string, uint> ValuesToDate;
        public Dictionary<string, int> VirtualCurrencyBalances;
    }
}
