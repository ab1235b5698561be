// Stand-in for ServerModels.UpdateBansRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class UpdateBansRequest
    {
        public List<UpdateBanRequest> Bans;
    }
}
