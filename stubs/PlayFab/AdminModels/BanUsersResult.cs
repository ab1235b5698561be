// Stand-in for AdminModels.BanUsersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class BanUsersResult
    {
        public List<BanInfo> BanData;
    }
}
