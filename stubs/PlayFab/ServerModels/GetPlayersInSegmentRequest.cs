// Stand-in for ServerModels.GetPlayersInSegmentRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetPlayersInSegmentRequest
    {
        public string ContinuationToken;
        public uint MaxBatchSize;
        public uint SecondsToLive;
        public string SegmentId;
    }
}
