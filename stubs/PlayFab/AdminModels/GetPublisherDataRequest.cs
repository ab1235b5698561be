// Stand-in for AdminModels.GetPublisherDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPublisherDataRequest
    {
        public List<string> Keys;
    }
}
