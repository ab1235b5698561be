// Stand-in for ServerModels.WriteTitleEventRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class WriteTitleEventRequest
    {
        public Dictionary<string, object> Body;
        public string EventName;
        public DateTime Timestamp;
    }
}
