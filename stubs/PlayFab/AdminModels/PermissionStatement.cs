// Stand-in for AdminModels.PermissionStatement of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class PermissionStatement
    {
        public string Action;
        public ApiCondition ApiConditions;
        public string Comment;
        public EffectType Effect;
        public string Principal;
        public string Resource;
    }
}
