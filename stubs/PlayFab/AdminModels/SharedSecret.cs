// Stand-in for AdminModels.SharedSecret of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class SharedSecret
    {
        public bool Disabled;
        public string FriendlyName;
        public string SecretKey;
    }
}
