// Stand-in for ServerModels.RevokeBansRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class RevokeBansRequest
    {
        public List<string> BanIds;
    }
}
