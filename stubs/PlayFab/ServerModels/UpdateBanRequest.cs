// Stand-in for ServerModels.UpdateBanRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ServerModels
{
    public class UpdateBanRequest
    {
        public bool? Active;
        public string BanId;
        public DateTime? Expires;
        public string IPAddress;
        public string MACAddress;
        public bool? Permanent;
        public string Reason;
    }
}
