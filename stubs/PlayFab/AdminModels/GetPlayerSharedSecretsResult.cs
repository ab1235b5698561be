// Stand-in for AdminModels.GetPlayerSharedSecretsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPlayerSharedSecretsResult
    {
        public List<SharedSecret> SharedSecrets;
    }
}
