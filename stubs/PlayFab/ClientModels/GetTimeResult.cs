// Stand-in for ClientModels.GetTimeResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.ClientModels
{
    public class GetTimeResult
    {
        public DateTime Time;
    }
}
