// Stand-in for ServerModels.UpdateBansResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class UpdateBansResult
    {
        public List<BanInfo> BanData;
    }
}
