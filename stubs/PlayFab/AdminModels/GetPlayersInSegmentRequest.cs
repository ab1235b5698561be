// Stand-in for AdminModels.GetPlayersInSegmentRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetPlayersInSegmentRequest
    {
        public string ContinuationToken;
        public uint MaxBatchSize;
        public uint SecondsToLive;
        public string SegmentId;
    }
}
