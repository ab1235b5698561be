// Stand-in for ServerModels.GetPlayersInSegmentResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayersInSegmentResult
    {
        public string ContinuationToken;
        public List<PlayerProfile> PlayerProfiles;
        public int ProfilesInSegment;
    }
}
