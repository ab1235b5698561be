// Stand-in for AdminModels.GetContentListResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetContentListResult
    {
        public List<ContentInfo> Contents;
        public int ItemCount;
        public long TotalSize;
    }
}
