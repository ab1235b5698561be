// Stand-in for ClientModels.UpdateCharacterDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UpdateCharacterDataResult
    {
        public uint DataVersion;
    }
}
