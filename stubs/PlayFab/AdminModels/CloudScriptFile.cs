// Stand-in for AdminModels.CloudScriptFile of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CloudScriptFile
    {
        public string FileContents;
        public string Filename;
    }
}
