// Stand-in for AdminModels.UserKongregateInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UserKongregateInfo
    {
        public string KongregateId;
        public string KongregateName;
    }
}
