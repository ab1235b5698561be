// Stand-in for ClientModels.GenericPlayFabIdPair of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GenericPlayFabIdPair
    {
        public GenericServiceId GenericId;
        public string PlayFabId;
    }
}
