// Stand-in for ClientModels.UserKongregateInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UserKongregateInfo
    {
        public string KongregateId;
        public string KongregateName;
    }
}
