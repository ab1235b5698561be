// Stand-in for AdminModels.BanUsersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class BanUsersRequest
    {
        public List<BanRequest> Bans;
    }
}
