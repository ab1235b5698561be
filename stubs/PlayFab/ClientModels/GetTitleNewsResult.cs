// Stand-in for ClientModels.GetTitleNewsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetTitleNewsResult
    {
        public List<TitleNewsItem> News;
    }
}
