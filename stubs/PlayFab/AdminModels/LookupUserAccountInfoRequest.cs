// Stand-in for AdminModels.LookupUserAccountInfoRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class LookupUserAccountInfoRequest
    {
        public string Email;
        public string PlayFabId;
        public string TitleDisplayName;
        public string Username;
    }
}
