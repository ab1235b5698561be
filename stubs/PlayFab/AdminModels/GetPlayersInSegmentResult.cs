// Stand-in for AdminModels.GetPlayersInSegmentResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPlayersInSegmentResult
    {
        public string ContinuationToken;
        public List<PlayerProfile> PlayerProfiles;
        public int ProfilesInSegment;
    }
}
