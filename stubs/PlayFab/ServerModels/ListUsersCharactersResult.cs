// Stand-in for ServerModels.ListUsersCharactersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class ListUsersCharactersResult
    {
        public List<CharacterResult> Characters;
    }
}
