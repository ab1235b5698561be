// Stand-in for ClientModels.GetTitleDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetTitleDataRequest
    {
        public List<string> Keys;
    }
}
