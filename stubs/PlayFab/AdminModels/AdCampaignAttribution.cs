// Stand-in for AdminModels.AdCampaignAttribution of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.AdminModels
{
    public class AdCampaignAttribution
    {
        public DateTime AttributedAt;
        public string CampaignId;
        public string Platform;
    }
}
