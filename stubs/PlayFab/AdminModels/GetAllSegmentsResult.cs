// Stand-in for AdminModels.GetAllSegmentsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetAllSegmentsResult
    {
        public List<GetSegmentResult> Segments;
    }
}
