// Stand-in for AdminModels.SharedSecret of the PlayFab SDK, which is not available here: only the members
// that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class SharedSecret
    {
        public bool Disabled;
        public string FriendlyName;
        public string SecretKey;
    }
}
