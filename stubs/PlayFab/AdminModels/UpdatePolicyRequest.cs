// Stand-in for AdminModels.UpdatePolicyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdatePolicyRequest
    {
        public bool OverwritePolicy;
        public string PolicyName;
        public List<PermissionStatement> Statements;
    }
}
