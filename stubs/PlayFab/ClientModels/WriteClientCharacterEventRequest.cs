// Stand-in for ClientModels.WriteClientCharacterEventRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class WriteClientCharacterEventRequest
    {
        public Dictionary<string, object> Body;
        public string CharacterId;
        public string EventName;
        public DateTime? Timestamp;
    }
}
