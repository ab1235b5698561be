// Stand-in for ServerModels.GetTimeResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ServerModels
{
    public class GetTimeResult
    {
        public DateTime Time;
    }
}
