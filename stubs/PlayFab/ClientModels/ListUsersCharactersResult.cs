// Stand-in for ClientModels.ListUsersCharactersResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class ListUsersCharactersResult
    {
        public List<CharacterResult> Characters;
    }
}
