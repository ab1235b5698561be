// Stand-in for AdminModels.UpdatePolicyResponse of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdatePolicyResponse
    {
        public string PolicyName;
        public List<PermissionStatement> Statements;
    }
}
