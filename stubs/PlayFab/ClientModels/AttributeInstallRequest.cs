// Stand-in for ClientModels.AttributeInstallRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class AttributeInstallRequest
    {
        public string Adid;
        public string Idfa;
    }
}
