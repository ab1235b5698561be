// Stand-in for AdminModels.GetPolicyResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPolicyResponse
    {
        public string PolicyName;
        public List<PermissionStatement> Statements;
    }
}
