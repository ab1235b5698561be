// Stand-in for AdminModels.GetTasksResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetTasksResult
    {
        public List<ScheduledTask> Tasks;
    }
}
