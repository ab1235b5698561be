// Stand-in for ServerModels.WriteServerPlayerEventRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class WriteServerPlayerEventRequest
    {
        public Dictionary<string, object> Body;
        public string EventName;
        public string PlayFabId;
        public DateTime Timestamp;
    }
}
