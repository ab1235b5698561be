// Stand-in for AdminModels.GetUserBansResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetUserBansResult
    {
        public List<BanInfo> BanData;
    }
}
