// Stand-in for AdminModels.AddNewsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.AdminModels
{
    public class AddNewsRequest
    {
        public string Body;
        public DateTime? Timestamp;
        public string Title;
    }
}
