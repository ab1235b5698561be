// Stand-in for AdminModels.GetTaskInstancesResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetTaskInstancesResult
    {
        public List<TaskInstanceBasicSummary> Summaries;
    }
}
