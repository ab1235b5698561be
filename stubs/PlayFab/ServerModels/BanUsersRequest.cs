// Stand-in for ServerModels.BanUsersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class BanUsersRequest
    {
        public List<BanRequest> Bans;
    }
}
