// Stand-in for ServerModels.RevokeAllBansForUserResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class RevokeAllBansForUserResult
    {
        public List<BanInfo> BanData;
    }
}
