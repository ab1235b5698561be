// Stand-in for ClientModels.GetPublisherDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPublisherDataRequest
    {
        public List<string> Keys;
    }
}
