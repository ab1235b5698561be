// Stand-in for AdminModels.GetTaskInstancesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.AdminModels
{
    public class GetTaskInstancesRequest
    {
        public DateTime StartedAtRangeFrom;
        public DateTime StartedAtRangeTo;
        public TaskInstanceStatus? StatusFilter;
        public NameIdentifier TaskIdentifier;
    }
}
