// Stand-in for AdminModels.RevokeBansResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class RevokeBansResult
    {
        public List<BanInfo> BanData;
    }
}
