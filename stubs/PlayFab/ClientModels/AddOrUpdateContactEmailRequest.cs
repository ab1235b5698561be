// Stand-in for ClientModels.AddOrUpdateContactEmailRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AddOrUpdateContactEmailRequest
    {
        public string EmailAddress;
    }
}
