// Stand-in for AdminModels.GetTitleDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetTitleDataRequest
    {
        public List<string> Keys;
    }
}
