// Stand-in for ServerModels.GetTitleNewsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetTitleNewsResult
    {
        public List<TitleNewsItem> News;
    }
}
