// Stand-in for ClientModels.WriteTitleEventRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class WriteTitleEventRequest
    {
        public Dictionary<string, object> Body;
        public string EventName;
        public DateTime? Timestamp;
    }
}
