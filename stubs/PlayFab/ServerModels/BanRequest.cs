// Stand-in for ServerModels.BanRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class BanRequest
    {
        public uint? DurationInHours;
        public string IPAddress;
        public string MACAddress;
        public string PlayFabId;
        public string Reason;
    }
}
