// Stand-in for ServerModels.GetAllSegmentsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetAllSegmentsResult
    {
        public List<GetSegmentResult> Segments;
    }
}
