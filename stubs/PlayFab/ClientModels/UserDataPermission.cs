// Stand-in for ClientModels.UserDataPermission of the PlayFab SDK, which is not available here: only the values
// that src/ and the tests use.
// Stand-in for ClientModels.UserDataPermission of the PlayFab SDK, which is not available here: only the members
// that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public enum UserDataPermission
    {
        Private
        Private,
        Public
    }
}
