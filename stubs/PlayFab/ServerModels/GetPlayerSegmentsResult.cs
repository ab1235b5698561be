// Stand-in for ServerModels.GetPlayerSegmentsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayerSegmentsResult
    {
        public List<GetSegmentResult> Segments;
    }
}
