// Stand-in for ClientModels.GetAccountInfoRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GetAccountInfoRequest
    {
        public string Email;
        public string PlayFabId;
        public string TitleDisplayName;
        public string Username;
    }
}
